/*
 * Holds one level's editable state: a 16x16 block grid stored row by row in 256 bytes, monster and
 * drop tables, and placement fields. Editing code changes these and then calls MarkChange so
 * subscribed observers redraw.
 */
using ObserverPattern;

namespace SKEdit
{
	public class Level : Subject
	{
		private byte[] levelData;
		public Monster[] MonsterData;
		public int DanaX, DanaY;
		public int KeyX, KeyY;
		public int DoorX, DoorY;
		public bool Dorky;
		public int Generator1X, Generator1Y;
		public bool Generator1Enabled;
		public int Generator2X, Generator2Y;
		public bool Generator2Enabled;
		public int Theme;
		public int EmblemX, EmblemY;
		public byte[] UnknownData;
		public byte[] DropScheduleA;
		public byte[] DropScheduleB;
		public byte[] DropMonstersA;
		public byte[] DropMonstersB;
		public bool KeyCovered;
		public bool KeyHidden;

		public Level()
		{
			levelData = new byte[256];
			UnknownData = new byte[2];
			MonsterData = new Monster[15];
			for(int i=0; i<15; i++)
				MonsterData[i] = new Monster();
			DropScheduleA = new byte[8];
			DropScheduleB = new byte[8];
			DropMonstersA = new byte[8];
			DropMonstersB = new byte[8];
			KeyCovered = false;
			KeyHidden = false;
		}

		public void WriteBlock(int xIndex, int yIndex, byte block)
		{
			// Out-of-range coordinates are silently ignored; for example (3,2) writes index
			// 3+2*16=35.
			if( (xIndex >= 0) && (yIndex >= 0) && (xIndex <= 15) && (yIndex <= 15) )
				levelData[xIndex + yIndex*16] = block;
		}

		public byte ReadBlock(int xIndex, int yIndex)
		{
			if( (xIndex >= 0) && (yIndex >= 0) && (xIndex <= 15) && (yIndex <= 15) )
				return levelData[xIndex + yIndex*16];

			// Reads outside the grid return 0 instead of throwing.
			return 0;
		}

		// The 8-bit TTL consists of 3 and 5 bits split apart.
		public void SetMonsterTTL( int newValue )
		{
			if(newValue < 0) return;
			if(newValue > 255) return;

			// For example 13 stores 13>>3=1 plus (13&7)<<5=160, giving 161.
			UnknownData[0] = (byte)(newValue >> 3);
			UnknownData[0] +=  (byte)((newValue & 7) << 5);
		}

		public int GetMonsterTTL()
		{
			// Reverses the packing: 161&31=1, shifted to 8, plus 161>>5=5 gives 13.
			int ret = UnknownData[0] & 31;
			ret <<= 3;
			ret += UnknownData[0] >> 5;

			return ret;
		}

		// Tell observers this level has changed
		public void MarkChange()
		{
			this.NotifyObservers();
		}

		public void ClearSeals()
		{
			for(int i=0; i<256; i++)
			{
				// The low six bits give the block kind, and bit 128 marks a blue seal, which is
				// kept.
				if( (levelData[i] & 63) == 32 ) // decimal 32: closed seal
				{
					byte saveBit = 16; // decimal 16: open seal
					if( (levelData[i] & 128) == 128) // blue seal
						saveBit = 144; // 16 + 128
					// The overwrite also clears bit 64 if it was set.
					levelData[i] = saveBit;
				}
			}
		}
	}
}
