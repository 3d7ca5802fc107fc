using System;
using System.IO;

namespace SKEdit.Tests
{
	/// <summary>
	/// A made-up image in the original layout (0x10010 bytes), laid out at the file offsets that
	/// Form1's reader and SKLevelDisplayControl read. No ROM of the game is used.
	/// </summary>
	static class TestImage
	{
		const int LevelData = 0x2000, MonsterData = 0x2800, DropData = 0x3000;
		public static readonly byte[] ScheduleA = { 1, 2, 3, 4, 5, 6, 7, 8 };
		public static readonly byte[] ScheduleB = { 11, 12, 13, 14, 15, 16, 17, 18 };
		public static readonly byte[] DropMonstersA = { 0x34, 0x35, 0x36, 0x37, 0x68, 0x69, 0x6A, 0x6B };
		public static readonly byte[] DropMonstersB = { 0x50, 0x51, 0x52, 0x53, 0x78, 0x79, 0x7A, 0x7B };

		public static byte[] Build()
		{
			byte[] rom = new byte[0x10010];
			rom[0] = (byte)'N';
			rom[1] = (byte)'E';
			rom[2] = (byte)'S';
			rom[4] = 2;
			// Palette set 0: colour 2 is 0x2A, colour 3 is 0x16.
			rom[3795 + 2] = 0x2A;
			rom[3795 + 3] = 0x16;
			// Block 0x10 is made of background tiles 0x20-0x23 with palette set 0. Tile 0x20 is all
			// colour 3 on theme page 0 and all colour 2 on page 1.
			rom[0x5010 + 0x10 * 4] = 0x20;
			rom[0x5010 + 0x10 * 4 + 1] = 0x21;
			rom[0x5010 + 0x10 * 4 + 2] = 0x22;
			rom[0x5010 + 0x10 * 4 + 3] = 0x23;
			for (int j = 0; j < 8; j++)
			{
				rom[BackgroundTile(0, 0x20) + j] = 0xFF;
				rom[BackgroundTile(0, 0x20) + 8 + j] = 0xFF;
				rom[BackgroundTile(1, 0x20) + 8 + j] = 0xFF;
			}
			// Pointer table entries 0 and 1, which every level header selects with 0, 1, 0, 1.
			Pointer(rom, 0x5C10, 0x5C20, DropData);
			Pointer(rom, 0x5C11, 0x5C21, DropData + 8);
			Pointer(rom, 0x5C30, 0x5C41, DropData + 16);
			Pointer(rom, 0x5C31, 0x5C42, DropData + 24);
			ScheduleA.CopyTo(rom, DropData);
			ScheduleB.CopyTo(rom, DropData + 8);
			DropMonstersA.CopyTo(rom, DropData + 16);
			DropMonstersB.CopyTo(rom, DropData + 24);

			for (int i = 0; i < 53; i++)
			{
				int level = LevelData + i * 32;
				Pointer(rom, 0x6A2C + i, 0x6A61 + i, level);
				// Flags, door (14,1), key (0,6), Dana (i % 14, 12), generator 2 (11,1), generator 1
				// (2,1), an empty tile stream whose end byte gives theme i % 3.
				byte[] header = { 0, 1, 0, 1, (byte)(i & 0xF), 0x1E, 0x60, (byte)(0xC0 + i % 14), 0x1B, 0x12, (byte)(0xE0 + ((i % 3) << 2)) };
				header.CopyTo(rom, level);
				int monsters = MonsterData + i * 32;
				Pointer(rom, 0x5CFC + i, 0x5D31 + i, monsters);
				// Time to live, then monster 0x68 at (1 + i % 13, 4) and 0x50 at (5, 8).
				byte[] list = { 100, 0x68, (byte)(0x41 + i % 13), 0x50, 0x85, 0 };
				list.CopyTo(rom, monsters);
			}
			// Level 1: flags 0x43 (key covered, life decrease speed 3), door (12,2), key (5,10),
			// Dana (2,11), generator 2 (9,3), generator 1 (4,3); tile 0x90 at (7,6) and a run of
			// 0xF8 at (5,3), (6,3), (7,3).
			byte[] level1 = { 0, 1, 0, 1, 0x43, 0x2C, 0xA5, 0xB2, 0x39, 0x34, 0x90, 0x67, 0xC2, 0xF8, 0x35, 0x36, 0x37, 0xE0, 0 };
			level1.CopyTo(rom, LevelData);
			// Level 1's monsters: 0x34 at (3,5), 0x50 at (6,7), 0x78 at (10,9).
			byte[] monsters1 = { 100, 0x34, 0x53, 0x50, 0x76, 0x78, 0x9A, 0 };
			monsters1.CopyTo(rom, MonsterData);
			// Level 1's bitmaps: a breakable block at (3,2) and an iron block at (8,4).
			rom[0x603C + 2] = 0x10;
			rom[0x6054 + 7] = 0x80;
			// Every cage level has its cage at (8,8).
			for (int j = 0; j < 8; j++)
				rom[0x3FD6 + j] = 0x88;
			return rom;
		}

		public static string Write(byte[] image)
		{
			string path = NewPath();
			File.WriteAllBytes(path, image);
			return path;
		}

		public static string NewPath()
		{
			return Path.Combine(Path.GetTempPath(), "skedit-" + Guid.NewGuid().ToString("N") + ".nes");
		}

		static int BackgroundTile(int page, int tile)
		{
			return 0x10 + 2 * 0x4000 + page * 0x2000 + 0x1000 + tile * 16;
		}

		// Stores the CPU address of a file offset as a low and a high byte.
		static void Pointer(byte[] rom, int low, int high, int fileOffset)
		{
			int address = fileOffset - 0x10 + 0x8000;
			rom[low] = (byte)(address & 0xFF);
			rom[high] = (byte)(address >> 8);
		}
	}
}
