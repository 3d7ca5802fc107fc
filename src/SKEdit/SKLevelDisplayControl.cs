using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObserverPattern;
using SKEdit;

namespace SKEdit {
	public class SKLevelDisplayControl : System.Windows.Forms.UserControl, Observer {
		private byte[] mapData;
		private System.Drawing.Bitmap[] backgroundTilesA;
		private System.Drawing.Bitmap[] sprites;
		private System.Drawing.Bitmap[] backgroundTilesC;
		private int theme;
		private int danaX, danaY;
		private int bombjackX, bombjackY;
		private bool bombjack;
		public int currentLevel;
		private Monster[] monsters;
		private Level level;
		private int cursorX, cursorY;
		public byte[] romImage;

		/// <summary>
		/// The old level is detached before the new one is attached, so the control observes at
		/// most one level. Setting null just detaches.
		/// </summary>
		public Level Level {
			get {
				return this.level;
			}
			set {
				if(this.level!=null) {
					this.level.RemoveObserver(this);
				}
				this.level=value;
				if(this.level!=null) {
					this.level.AddObserver(this);
				}
			}
		}
		/// <summary>
		/// Changing the theme does not rebuild the graphics. They keep the bank they were built
		/// with until LoadGraphicsFromRom runs again.
		/// </summary>
		public int Theme {
			get {
				return this.theme;
			}
			set {
				if(this.theme != value) {
					this.theme = value;
				}
			}
		}
		public System.Drawing.Bitmap[] Sprites {
			get {
				return this.sprites;
			}
		}
		public System.Drawing.Bitmap[] Tiles {
			get {
				return this.backgroundTilesA;
			}
		}

		public int CursorX {
			get {
				return this.cursorX;
			}
			// The invalidation is queued and the repaint runs later, so setting the field after
			// Invalidate still paints the new value.
			set {
				if(this.cursorX != value) {
					this.Invalidate();
					this.cursorX=value;
				}
			}
		}
		public int CursorY {
			get {
				return this.cursorY;
			}
			set {
				if(this.cursorY != value) {
					this.cursorY=value;
					this.Invalidate();
				}
			}
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SKLevelDisplayControl() {
			this.InitializeComponent();

			// Double buffering with all painting in WM_PAINT stops the full-grid redraw from
			// flickering. ResizeRedraw repaints the whole control when its size changes, because
			// every cell scales with it.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);

			//create objects
			mapData=new byte[14*16];
			backgroundTilesA=new System.Drawing.Bitmap[256];
			sprites=new System.Drawing.Bitmap[256];
			backgroundTilesC=new System.Drawing.Bitmap[256];

			//set default values
			theme=0;
			makeDefaultMap();

			//set default dana position
			danaX=0;
			danaY=0;

			cursorX=10;
			cursorY=10;
		}


		public void WriteBlock(int xIndex, int yIndex, byte blockValue) {
			//make sure block is in range
			if(xIndex<0 || xIndex>=16 || yIndex<0 || yIndex>=14) {
				return;
			}

			//write the block
			mapData[xIndex+yIndex*16]=blockValue;
		}

		/// <summary>
		/// Row 0 is rejected as well. Block 6 is the plain key, 70 is hidden and 134 is covered.
		/// Covered is checked last, so it wins when both flags are set.
		/// </summary>
		public void WriteKey(int xIndex, int yIndex, bool covered, bool hidden) {
			//make sure block is in range
			if(xIndex>=16 || yIndex<1 || yIndex>=14) {
				return;
			}

			//write the block
			mapData[xIndex+yIndex*16]=6;
			if(hidden) {
				mapData[xIndex+yIndex*16]=70;
			}
			if(covered) {
				mapData[xIndex+yIndex*16]=134;
			}
		}
		public void WriteDana(int xIndex, int yIndex) {
			//make sure block is in range
			if(xIndex<0 || xIndex>=16 || yIndex<0 || yIndex>=14) {
				return;
			}

			//write the block
			this.danaX=xIndex;
			this.danaY=yIndex;
		}

		/// <summary>
		/// Out-of-range reads return the border block value, so anything outside the map looks like
		/// wall.
		/// </summary>
		public byte ReadBlock(int xIndex, int yIndex) {
			//make sure block is in range
			if(xIndex<0 || xIndex>=16 || yIndex<0 || yIndex>=14) {
				//out of range blocks are solid gray.
				return 0xF8;
			}

			//read the block
			return mapData[xIndex+yIndex*16];
		}

		/// <summary>
		/// Fills every cell with 0x10, then puts the border value in rows 0 and 13 and column 15.
		/// Column 0 is left open because Paint repeats column 15 at the left edge.
		/// </summary>
		private void makeDefaultMap() {
			//null out the map
			for(int line=0;line<14;line++) {
				for(int tile=0;tile<16;tile++) {
					this.WriteBlock(tile, line, 0x10);
				}
			}
			//draw the border
			for(int i=0;i<16;i++) {
				this.WriteBlock(i, 0, 0xF8);
				this.WriteBlock(i, 13, 0xF8);
			}
			for(int i=0;i<14;i++) {
				this.WriteBlock(15, i, 0xF8);
			}
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			//
			// SKLevelDisplayControl
			//
			this.Name = "SKLevelDisplayControl";
			this.Size = new System.Drawing.Size(336, 312);
			this.SizeChanged += new System.EventHandler(this.SKLevelDisplayControl_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SKLevelDisplayControl_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SKLevelDisplayControl_MouseMove);
			this.MouseLeave += new System.EventHandler(this.SKLevelDisplayControl_MouseLeave);

		}

		/// <summary>
		/// Column 0 is the duplicated right border and columns 1 to 16 hold map columns 0 to 15,
		/// which is why this divides by 17.
		/// </summary>
		private float getColumnPosition(int index) {
			return ((float)index)*((float)this.ClientRectangle.Width)/17;
		}
		private float getRowPosition(int index) {
			return ((float)index)*((float)this.ClientRectangle.Height)/14;
		}

		/// <summary>
		/// Cells are placed on a 17-by-14 grid but sized to a sixteenth of the width and a
		/// thirteenth of the height, so each cell reaches slightly past the next grid line. At the
		/// default 336x312 size, columns start every 19.76 px but cells are 21 px wide, and rows
		/// start every 22.29 px but cells are 24 px high.
		/// </summary>
		private System.Drawing.RectangleF getRectangleF(int xIndex, int yIndex) {
			return new System.Drawing.RectangleF(this.getColumnPosition(xIndex), this.getRowPosition(yIndex),
					this.ClientRectangle.Width/16f, this.ClientRectangle.Height/13f);
		}

		/// <summary>
		/// The view is a 17-column by 14-row grid. Map column c is drawn in screen column c+1, and
		/// screen column 0 repeats map column 15, so the right border shows on both sides. Mouse
		/// and cursor coordinates are in screen columns, not map columns.
		/// </summary>
		private void SKLevelDisplayControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			//set interpolation mode
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
			e.Graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

			//draw all blocks
			for(int row=0;row<14;row++) {
				for(int column=0;column<16;column++) {
					this.drawBlock(e.Graphics, column+1, row, this.ReadBlock(column, row));
				}
				// This copies map column 15 into screen column 0. makeDefaultMap puts border
				// blocks only in column 15, so this is what makes the left edge look bordered.
				this.drawBlock(e.Graphics, 0, row, this.ReadBlock(15, row));
			}

			//draw dana
			this.drawSprite(e.Graphics, this.danaX+1, this.danaY, 0, true, false);

			//draw the monsters
			if(monsters!=null) {
				for(int i=0;i<monsters.Length;i++) {
					if(this.monsters[i].Enabled) {
						this.drawMonster(e.Graphics, i);
					}
				}
			}

			//draw bombjack
			if(this.bombjack) {
				this.drawSprite(e.Graphics, this.bombjackX+1, this.bombjackY, 1,
					 false, false);
			}

			//draw cursor
			if(this.cursorX>=0 && this.cursorY>=0) {
				using(System.Drawing.Pen cursorPen=new System.Drawing.Pen(System.Drawing.Brushes.Red, 3)) {
					System.Drawing.RectangleF blockRectangle=this.getRectangleF(this.cursorX, this.cursorY);
					e.Graphics.DrawRectangle(cursorPen, blockRectangle.X, blockRectangle.Y, blockRectangle.Width, blockRectangle.Height);
				}
			}
		}

		/// <summary>
		/// The monster's Index is used directly as the sprite slot. Index 0 draws nothing, 0x27 is
		/// drawn upside down, the listed cases are mirrored left-right, and every other index is
		/// drawn as stored.
		/// </summary>
		private void drawMonster(System.Drawing.Graphics target, int index) {
			switch(monsters[index].Index) {
				case 0x00:
					break;
				case 0x27://Patrol, left
					this.drawSprite(target, this.monsters[index].X+1, this.monsters[index].Y, this.monsters[index].Index,
						false, true);
					break;
				case 0x24://Patrol, right
				case 0x34://Bird, facing right
				case 0x35://Bird, facing right
				case 0x3C://Fairy
				case 0x3D://Fairy
				case 0x44://Mighty coin, facing right
				case 0x45://Mighty coin, facing right
				case 0x4C://Mighty coin, facing right
				case 0x4D://Mighty coin, facing right
				case 0x50://Medaman, moving right
				case 0x52://Medaman, trailing right
				case 0x54://Medaman, turning around, right
				case 0x56://Skull, falling right
				case 0x58://Diaburu
				case 0x5A://Stoopergo,facing right, walking
				case 0x5C://Crystal
				case 0x5E://Crystal, pulling beam
				case 0x60://Pirerattori, facing right
				case 0x62:
				case 0x64://Rolypoly, facing right
				case 0x66://Enlancer, pulling beam
				case 0x68://Learecat, facing right
				case 0x6A:
				case 0x6C:
				case 0x6E://Crosseyededbird, left
				case 0x70:
				case 0x72://Patrol, left
				case 0x74://Elechead
				case 0x76://Elechead
				case 0x78://Azter, charging right
				case 0x7A://Azter, shooting right
				case 0x7C://Merlons, pulling beam
				case 0x7E://Merlon, pulling beam
					this.drawSprite(target, this.monsters[index].X+1, this.monsters[index].Y, this.monsters[index].Index,
						true, false);
					break;
				case 0x28://Puffball, moving left
				case 0x29://Puffball, moving left
				case 0x2E://Sphere
				case 0x2F://Sphere
				case 0x38://Bird, facing left
				case 0x39://Bird, facing left
				case 0x4E://Mighty coin, facing left
				case 0x4F://Mighty coin, facing left
				case 0x55://Medaman, turning around, left
				case 0x57://Medaman, falling, left
				case 0x5B://Stoopergo, walking, facing left
				case 0x61://Pirerattori, facing left
				case 0x65://Rolypoly, facing left
				case 0x69://Learecat, facing left
				case 0x77://Elechead
				case 0x79://Azter, charging left
				case 0x7B://Azter, shooting left
				case 0x7D://Merlons, pulling beam
				case 0x7F://Merlon, pulling beam
				// The cases listed above share the default branch and are drawn without any flip.
				default:
					this.drawSprite(target, this.monsters[index].X+1, this.monsters[index].Y, this.monsters[index].Index,
						false, false);
					break;
			}
		}

		/// <summary>
		/// This also hides the bonus character. AddBombjack is the only thing that shows it again.
		/// </summary>
		public void ClearMonsters() {
			this.SetMonsters(null);
			this.bombjack=false;
		}

		/// <summary>
		/// Observers on the previous array are removed before the array is replaced, so monsters
		/// that are no longer shown stop triggering repaints. A null array clears the monsters.
		/// </summary>
		public void SetMonsters(Monster [] newMonsters) {
			if(this.monsters!=null) {
				foreach(Monster m in monsters) {
					//previously added as observer
					m.RemoveObserver(this);
				}
			}

			this.monsters=newMonsters;

			if(this.monsters!=null) {
				foreach(Monster m in monsters) {
					//now added as observer
					m.AddObserver(this);
				}
			}
		}

		public Monster[] GetMonsters() {
			return this.monsters;
		}

		public void AddBombjack(int xIndex, int yIndex) {
			this.bombjack=true;
			this.bombjackX=xIndex;
			this.bombjackY=yIndex;
		}

		/// <summary>
		/// Only backgroundTilesA is written, whatever the theme argument is. Indexes outside 0 to
		/// 255 are ignored.
		/// </summary>
		public void SetBackgroundTile(int index, System.Drawing.Bitmap newBitmap, int theme) {

			//verify range
			if(index<0 || index>255) {
				return;
			}

			this.backgroundTilesA[index]=newBitmap;
		}

		/// <summary>
		/// A negative width or height makes DrawImage mirror the image, so flip mirrors left-right
		/// and flipV mirrors top-bottom within the same cell. When there is no bitmap, the sprite
		/// number is printed in hex instead.
		/// </summary>
		private void drawSprite(System.Drawing.Graphics target, int xIndex, int yIndex,
					byte spriteValue, bool flip, bool flipV) {
			if(this.sprites[spriteValue]!=null) {
				//we have a bitmap for this
				System.Drawing.RectangleF blockRectangle=this.getRectangleF(xIndex, yIndex);
				if(flip) {
					blockRectangle.X+=blockRectangle.Width;
					blockRectangle.Width=-blockRectangle.Width;
				}
				if(flipV) {
					blockRectangle.Y+=blockRectangle.Height;
					blockRectangle.Height=-blockRectangle.Height;
				}
				target.DrawImage(this.sprites[spriteValue], blockRectangle);
			} else {
				//we don't have one
				//just output the hex value
				System.Drawing.RectangleF blockRectangle=this.getRectangleF(xIndex, yIndex);
				//draw a string four times, 'shadow'
				target.DrawString(spriteValue.ToString("X2"), this.Font, System.Drawing.Brushes.Black,
					blockRectangle);
				blockRectangle.X+=2;
				target.DrawString(spriteValue.ToString("X2"), this.Font, System.Drawing.Brushes.Black,
					blockRectangle);
				blockRectangle.X-=1;
				blockRectangle.Y-=1;
				target.DrawString(spriteValue.ToString("X2"), this.Font, System.Drawing.Brushes.Black,
					blockRectangle);
				blockRectangle.Y+=2;
				target.DrawString(spriteValue.ToString("X2"), this.Font, System.Drawing.Brushes.Black,
					blockRectangle);
				blockRectangle.Y-=1;
				target.DrawString(spriteValue.ToString("X2"), this.Font, System.Drawing.Brushes.White,
					blockRectangle);
			}
		}
		/// <summary>
		/// When a block has no bitmap, it is filled with a colour chosen by its value, and the
		/// value is written in the inverted colour. For example, LightGray (211,211,211) gets text
		/// in (44,44,44).
		/// </summary>
		private void drawBlock(System.Drawing.Graphics target, int xIndex, int yIndex, byte blockValue) { 
			if(this.backgroundTilesA[blockValue]!=null) {
				//we have a bitmap for this 
				target.DrawImage(this.backgroundTilesA[blockValue],
					this.getRectangleF(xIndex, yIndex));
			} else {
				//we don't have a bitmap for this
				//just draw a rectangle
				using(System.Drawing.SolidBrush bgBrush=new System.Drawing.SolidBrush(
					System.Drawing.Color.Black)) {

					//determine color
					System.Drawing.Color blockColor=System.Drawing.Color.Black;
					switch(blockValue) {
					case 0x10:
						blockColor=System.Drawing.Color.Maroon;//hard to tell with the remaining border
						break;
					case 0x90:
						blockColor=System.Drawing.Color.Tan;
						break;
					case 0xF8:
						blockColor=System.Drawing.Color.LightGray;
						break;
					default:
						blockColor=System.Drawing.Color.Magenta;
						break;
					}
					bgBrush.Color=blockColor;

					//get target rectangle
					System.Drawing.RectangleF blockRectangle=this.getRectangleF(xIndex, yIndex);

					//fill background
					target.FillRectangle(bgBrush, blockRectangle);

					//draw block value
					//in inverse color
					blockColor=System.Drawing.Color.FromArgb(
						blockColor.R ^ 255,
						blockColor.G ^ 255,
						blockColor.B ^ 255);
					bgBrush.Color=blockColor;//used for text
					target.DrawString(blockValue.ToString("X2"), this.Font, bgBrush,
						blockRectangle.X+4, blockRectangle.Y+4);
				}
			}
		}



		/// <summary>
		/// The order of calls matters. Many sprite slots are assigned the same Bitmap object, and
		/// loadSprite refills an existing bitmap in place. A later load into any alias changes
		/// every slot that shares it.
		/// </summary>
		public void LoadGraphicsFromRom(byte[] RomImage) {
			////////////////////////////////////////////////////////////
			//sprites
			////////////////////////////////////////////////////////////
			//Dana
			loadSprite(0x00, RomImage, 0x00,0x02,0x01,0x03, 4);
			//Dana that's flying
			loadSprite(0x01, RomImage, 0x00,0x02,0x01,0x03, 4);
			//Fireball, right
			int jumpOffset=0xFC;
			loadSprite(0x19, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			//fireball, left
			for(int y=0;y<16;y++) {
				for(int x=8;x<16;x++) {
					sprites[0x19].SetPixel(x, y, sprites[0x19].GetPixel(15-x, y));
				}
			}
			// Slots 0x1A and 0x1B share the bitmap of 0x19 rather than holding copies.
			sprites[0x1A]=sprites[0x1B]=sprites[0x19];

			//create flying version
			for(int y=0;y<16;y++) {
				for(int x=0;x<16;x++) {
					sprites[1].SetPixel(x, y, System.Drawing.Color.FromArgb(128,
						sprites[1].GetPixel(x, y)));
				}
			}

			//alien, facing left

			jumpOffset=0x58;
			loadSprite(0x70, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			sprites[0x71]=sprites[0x70];
			sprites[0x72]=sprites[0x70];
			sprites[0x73]=sprites[0x70];
			sprites[0x74]=sprites[0x70];
			sprites[0x75]=sprites[0x70];
			sprites[0x76]=sprites[0x70];
			sprites[0x77]=sprites[0x70];

			//puffball, moving left
			jumpOffset=0x6C;
			loadSprite(0x78, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			sprites[0x79]=sprites[0x78];
			sprites[0x7A]=sprites[0x78];
			sprites[0x7B]=sprites[0x78];
			sprites[0x7C]=sprites[0x78];
			sprites[0x7D]=sprites[0x78];
			sprites[0x7E]=sprites[0x78];
			sprites[0x7F]=sprites[0x78];

			//patrol, facing left

			jumpOffset=0x4C;
			loadSprite(0x68, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			sprites[0x69]=sprites[0x68];
			sprites[0x6A]=sprites[0x68];
			sprites[0x6B]=sprites[0x68];
			sprites[0x6C]=sprites[0x68];
			sprites[0x6D]=sprites[0x68];
			sprites[0x6E]=sprites[0x68];
			sprites[0x6F]=sprites[0x68];
			//patrol, facing right
			jumpOffset=0x74;
			loadSprite(0x34, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			sprites[0x35]=sprites[0x34];
			sprites[0x36]=sprites[0x34];
			sprites[0x37]=sprites[0x34];
			sprites[0x3C]=sprites[0x34];
			sprites[0x3D]=sprites[0x34];
			sprites[0x3E]=sprites[0x34];
			sprites[0x3F]=sprites[0x34];
			sprites[0x44]=sprites[0x34];
			sprites[0x45]=sprites[0x34];
			sprites[0x46]=sprites[0x34];
			sprites[0x47]=sprites[0x34];
			sprites[0x4C]=sprites[0x34];
			sprites[0x4D]=sprites[0x34];
			sprites[0x4E]=sprites[0x34];
			sprites[0x4F]=sprites[0x34];

			//patrol, facing right, squished
			jumpOffset=0x94;//for flip
			loadSprite(0x30, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			sprites[0x31]=sprites[0x30];
			sprites[0x32]=sprites[0x30];
			sprites[0x33]=sprites[0x30];
			sprites[0x38]=sprites[0x30];
			sprites[0x39]=sprites[0x30];
			sprites[0x3A]=sprites[0x30];
			sprites[0x3B]=sprites[0x30];
			sprites[0x40]=sprites[0x30];
			sprites[0x41]=sprites[0x30];
			sprites[0x42]=sprites[0x30];
			sprites[0x43]=sprites[0x30];
			sprites[0x48]=sprites[0x30];
			sprites[0x49]=sprites[0x30];
			sprites[0x4A]=sprites[0x30];
			sprites[0x4B]=sprites[0x30];
			//patrol, facing left, squished
			loadSprite(0x48, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			//patrol, moving right
			loadSprite(0x42, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			//patrol, moving left
			jumpOffset=0x94;//for flip
			loadSprite(0x32, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			// This reloads the bitmap shared by 0x30 and the slots assigned from it.
			loadSprite(0x30, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);

			//sphere, moving left
			jumpOffset=0x30;
			loadSprite(0x50, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			sprites[0x51]=sprites[0x50];
			sprites[0x52]=sprites[0x50];
			sprites[0x53]=sprites[0x50];
			sprites[0x54]=sprites[0x50];
			sprites[0x55]=sprites[0x50];
			sprites[0x56]=sprites[0x50];
			sprites[0x57]=sprites[0x50];
			sprites[0x58]=sprites[0x50];
			sprites[0x59]=sprites[0x50];
			sprites[0x5A]=sprites[0x50];
			sprites[0x5B]=sprites[0x50];

			//Fairy being pulled by crystal
			jumpOffset=0x34;
			loadSprite(0x5C, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 5);
			sprites[0x5D]=sprites[0x5C];
			sprites[0x5E]=sprites[0x5C];
			sprites[0x5F]=sprites[0x5C];
			sprites[0x60]=sprites[0x5C];
			sprites[0x61]=sprites[0x5C];
			sprites[0x62]=sprites[0x5C];
			sprites[0x63]=sprites[0x5C];
			sprites[0x64]=sprites[0x5C];
			sprites[0x65]=sprites[0x5C];
			sprites[0x66]=sprites[0x5C];
			sprites[0x67]=sprites[0x5C];

			//Fairy being pulled by merlons
			jumpOffset=0x40;
			loadSprite(0x24, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			loadSprite(0x25, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			//Guaranteed power, collected
			jumpOffset=0x44;
			loadSprite(0x26, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);
			loadSprite(0x27, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 6);

			//Star shatter
			jumpOffset=0x3C;
			loadSprite(0x2A, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x2B, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x28, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x29, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x2E, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x2F, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x2C, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x2D, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);

			//bombjack
			jumpOffset=0xD4;//for flip
			loadSprite(0x81, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 2);
			loadSprite(0x80, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);

			//flipped
			sprites[0x82]=sprites[0x80];
			sprites[0x83]=sprites[0x81];

			//skull death
			jumpOffset=0xC8;
			loadSprite(0x1D, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 7);
			loadSprite(0x1C, RomImage, (byte)(jumpOffset),
				(byte)(jumpOffset+2),(byte)(jumpOffset+1),(byte)(jumpOffset+3), 4);

			//X tile
			this.loadTile(0x10, RomImage);
			//other tiles
			//first we create the dark versions by loading all the other tiles
			for(int i=0;i<256;i++) {
				loadTile(i, RomImage);
			}
		}

		private void loadTile(int index, byte[] romImage,
			byte tile0, byte tile1, byte tile2, byte tile3, int paletteSet) { 
			//create target if it doesn't exist already
			if(this.backgroundTilesA[index]==null) {
				this.backgroundTilesA[index]=new System.Drawing.Bitmap(16, 16);
			}

			//fill it
			this.getBackgroundTile(romImage, this.backgroundTilesA[index],
				tile0, tile1, tile2, tile3, this.theme, paletteSet);
		}
		/// <summary>
		/// Rebuilds background tile index from the block table at 0x5010, which has four bytes per
		/// entry. The top six bits of the first byte give the first tile number, and its low two
		/// bits give the palette set. Indexes 0x40 to 0x7F reuse the entry at index-0x40, and 0x80
		/// and above reuse the entry at index&amp;0x3F. For example, 0x46 and 0x86 both read entry
		/// 6 at offset 0x5028.
		/// </summary>
		private void loadTile(int index, byte [] romImage) {
			//create target if it doesn't exist already
			if(this.backgroundTilesA[index]==null) {
				this.backgroundTilesA[index]=new System.Drawing.Bitmap(16, 16);
			}

			//first we get the tiles
			int romIndex=index;
			if(index>=0x40) {
				//shifted normal tiles
				romIndex-=0x40;
			}
			if(index>=0x80) {
				//based on block
				romIndex=index & 0x3F;
			}
			// This check has to come after the 0x80 check, because it overrides the masked value
			// for border blocks.
			if(index>=0xF8) {
				//based on border
				romIndex=3;
			}

			//override for covered blocks
			if(index==0x90) {
				romIndex=0;
			}

			//use romIndex for base
			int offset=0x5010+romIndex*4;

			this.getBackgroundTile(romImage, this.backgroundTilesA[index],
				(byte)(romImage[offset] & 0xFC),
				romImage[offset+1],
				romImage[offset+2],
				romImage[offset+3], this.theme,
				romImage[offset] & 0x3);

			//apply special            
			if(((index & 0x3F) >=8 && (index &0x3F) <0x10)) {
				//white out left
				for(int y=1;y<4;y++) {
					for(int x=1;x<4;x++) {
						this.backgroundTilesA[index].SetPixel(x, y, System.Drawing.Color.WhiteSmoke);
					}
				}
			}

			// Tile 0x90 and the border tiles from 0xF8 up keep their plain colours and are not
			// blended.
			if(index==0x90) {
				return;
			}
			if(index>=0xF8) {
				return;
			}
			// Indexes 0x40 to 0x7F are averaged with tile 0x10 and indexes from 0x80 up are
			// averaged with tile 0x00. Both source tiles must already be built, which is why tile
			// 0x10 is loaded first and why the loop runs upward from 0.
			System.Drawing.Bitmap blendSource=null;
			if(index>=0x40) {
				blendSource=this.backgroundTilesA[0x10];
			}
			if(index>=0x80) {
				blendSource=this.backgroundTilesA[0x00];
			}
			//apply darkening
			if(blendSource==null) {
				return;
			}
			for(int y=0;y<16;y++) {
				for(int x=0;x<16;x++) {
					System.Drawing.Color c1=blendSource.GetPixel(x, y);
					System.Drawing.Color c2=this.backgroundTilesA[index].GetPixel(x, y);
					this.backgroundTilesA[index].SetPixel(x, y,
						System.Drawing.Color.FromArgb(
						(c1.R+c2.R)/2,
						(c1.G+c2.G)/2,
						(c1.B+c2.B)/2));
				}
			}
		}

		/// <summary>
		/// An existing bitmap is reused, so every slot aliasing it sees the new pixels. The theme
		/// and currentLevel in effect at call time decide the bank and colours.
		/// </summary>
		private void loadSprite(int index, byte[] romImage,
			byte tile0, byte tile1, byte tile2, byte tile3, int paletteSet) {
			//create target if it doesn't exist already
			if(this.sprites[index]==null) {
				this.sprites[index]=new System.Drawing.Bitmap(16, 16);
			}
			//fill it
			this.getSprite(romImage, this.sprites[index],
				tile0, tile1, tile2, tile3, this.theme, paletteSet);
		}

		private void loadCoveredTile(int index, byte[] romImage,
			byte tile0, byte tile1, byte tile2, byte tile3, int paletteSet) {

			this.loadTile(index, romImage, tile0, tile1, tile2, tile3, paletteSet);

			for(int y=0;y<16;y++) {
				for(int x=0;x<16;x++) {
					System.Drawing.Color c1=this.backgroundTilesA[0x90].GetPixel(x, y);
					System.Drawing.Color c2=this.backgroundTilesA[index].GetPixel(x, y);
					this.backgroundTilesA[index].SetPixel(x, y,
						System.Drawing.Color.FromArgb((c1.R+c2.R)/2, (c1.G+c2.G)/2, (c1.B+c2.B)/2));
				}
			}
		}

		private void loadHiddenTile(int index, byte[] romImage,
			byte tile0, byte tile1, byte tile2, byte tile3, int paletteSet) {

			this.loadTile(index, romImage, tile0, tile1, tile2, tile3, paletteSet);

			for(int y=0;y<16;y++) {
				for(int x=0;x<16;x++) {
					System.Drawing.Color c1=this.backgroundTilesA[0x10].GetPixel(x, y);
					System.Drawing.Color c2=this.backgroundTilesA[index].GetPixel(x, y);
					this.backgroundTilesA[index].SetPixel(x, y,
						System.Drawing.Color.FromArgb((c1.R+c2.R)/2, (c1.G+c2.G)/2, (c1.B+c2.B)/2));
				}
			}
		}

		private void SKLevelDisplayControl_SizeChanged(object sender, System.EventArgs e) {
			this.Invalidate();
		}

		/// <summary>
		/// This treats the image as an iNES file: a 16-byte header, then romImage[4] program banks
		/// of 16384 bytes, then 8 KiB graphics banks. For example, romImage[4]=2 and index=1 give
		/// 16+32768+8192=40976.
		/// </summary>
		private int getPPUOffset(int index, byte[] romImage) {
			int offset=16;//past 16 byte header
			//add number of PRG pages times page offset
			offset+=romImage[4]*16384;
			//add index times 8192
			offset+=index*8192;

			return offset;
		}

		/// <summary>
		/// The four 8x8 tiles fill the quadrants in this order: tile0 top-left, tile1 top-right,
		/// tile2 bottom-left, tile3 bottom-right. Callers pass (j, j+2, j+1, j+3), so tiles j and
		/// j+1 form the left column and j+2 and j+3 form the right column.
		/// </summary>
		private void getSprite(byte[] romImage, System.Drawing.Bitmap target,
			byte tile0, byte tile1, byte tile2, byte tile3, int ppuPage, int paletteSet) { 

			//we need to base our sprite on the rom.
			//first we need to know where the rom's PPU
			//data starts.
			int Offset=this.getPPUOffset(ppuPage, romImage) +tile0*16;

			//now declare color objects for each step
			//we get these from the rom using the level theme and the
			//tile's palette set.
			System.Drawing.Color[] palette=new System.Drawing.Color[4];
			palette[0]=this.getROMColor(romImage, 0, paletteSet);//background
			palette[1]=this.getROMColor(romImage, 1, paletteSet);//background
			palette[2]=this.getROMColor(romImage, 2, paletteSet);//background
			palette[3]=this.getROMColor(romImage, 3, paletteSet);//background

			//once we have the data, we need to read it.
			//in our offset into the row, set the c1 bit if the
			//nametable row's bit X is set: byte & 128
			//      the c2        bit if the tile2 row's bit X is set (byte & 64)
			//      the c4        bit if the tile3 row's bit X is set (byte & 32)
			//and rotate right each step

			//tile 0
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					//for sprites, make it transparent
					if(colorIndex==0) 
						target.SetPixel(column, row, System.Drawing.Color.FromArgb(0,System.Drawing.Color.Black));
					else
						target.SetPixel(column, row, palette[colorIndex]);
				}
			}
			//tile 1
			Offset=this.getPPUOffset(ppuPage, romImage) +tile1*16;
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					//for sprites, make it transparent
					if(colorIndex==0) 
						target.SetPixel(column+8, row, System.Drawing.Color.FromArgb(0,System.Drawing.Color.Black));
					else
						target.SetPixel(column+8, row, palette[colorIndex]);
				}
			}
			//tile 2
			Offset=this.getPPUOffset(ppuPage, romImage) +tile2*16;
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					//for sprites, make it transparent
					if(colorIndex==0) 
						target.SetPixel(column, row+8, System.Drawing.Color.FromArgb(0,System.Drawing.Color.Black));
					else
						target.SetPixel(column, row+8, palette[colorIndex]);
				}
			}
			//tile 3
			Offset=this.getPPUOffset(ppuPage, romImage) +tile3*16;
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					//for sprites, make it transparent
					if(colorIndex==0) 
						target.SetPixel(column+8, row+8, System.Drawing.Color.FromArgb(0,System.Drawing.Color.Black));
					else
						target.SetPixel(column+8, row+8, palette[colorIndex]);
				}
			}

		}

		private void getBackgroundTile(byte[] romImage, System.Drawing.Bitmap target,
			byte tile0, byte tile1, byte tile2, byte tile3, int ppuPage, int paletteSet) { 

			//we need to base our sprite on the rom.
			//first we need to know where the rom's PPU
			//data starts.
			int Offset=this.getPPUOffset(ppuPage, romImage) 
				+0x1000//Background offset
				+tile0*16;

			//now declare color objects for each step
			//we get these from the rom using the level theme and the
			//tile's palette set.
			System.Drawing.Color[] palette=new System.Drawing.Color[4];
			palette[0]=this.getROMColor(romImage, 0, paletteSet);//background
			palette[1]=this.getROMColor(romImage, 1, paletteSet);//background
			palette[2]=this.getROMColor(romImage, 2, paletteSet);//background
			palette[3]=this.getROMColor(romImage, 3, paletteSet);//background

			//once we have the data, we need to read it.
			//in our offset into the row, set the c1 bit if the
			//nametable row's bit X is set: byte & 128
			//      the c2        bit if the tile2 row's bit X is set (byte & 64)
			//      the c4        bit if the tile3 row's bit X is set (byte & 32)
			//and rotate right each step

			//tile 0
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					target.SetPixel(column, row, palette[colorIndex]);
				}
			}
			//tile 1
			Offset=this.getPPUOffset(ppuPage, romImage)
				+0x1000//Background offset
				+tile1*16;
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					target.SetPixel(column+8, row, palette[colorIndex]);
				}
			}
			//tile 2
			Offset=this.getPPUOffset(ppuPage, romImage) 
				+0x1000//Background offset
				+tile2*16;
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					target.SetPixel(column, row+8, palette[colorIndex]);
				}
			}
			//tile 3
			Offset=this.getPPUOffset(ppuPage, romImage)
				+0x1000//Background offset
				+tile3*16;
			for(int row=0;row<8;row++) {
				for(int column=0;column<8;column++) {
					int colorIndex=0;
					//uppermost bit
					if(((romImage[Offset+row] << column) & 128)==128) {
						colorIndex+=1;
					}
					//second bit
					if(((romImage[Offset+8+row] << column) & 128)==128) {
						colorIndex+=2;
					}
					target.SetPixel(column+8, row+8, palette[colorIndex]);
				}
			}

		}

		/// <summary>
		/// Palette entries are read from byte 3795 + paletteIndex*4 + index. For example, palette
		/// set 2, entry 3 reads byte 3806. For palette sets 0 to 3, entry 1 is replaced by the
		/// per-level background colour instead.
		/// </summary>
		private System.Drawing.Color getROMColor(byte[] romImage, int index, int paletteIndex) {
			//get the target base index
			int targetIndex=3795;

			//get background override
			System.Drawing.Color bgColor=getNESColor(romImage[4402+this.currentLevel/4]);//overrides background on some levels
			if(this.currentLevel>=48) {
				bgColor=getNESColor(0);//black
			}
			//override for transparent overrides, else target
			if(index==1 && paletteIndex<4) {
				return bgColor;
			} else {
				return getNESColor(romImage[index+targetIndex+paletteIndex*4]);
			}
		}

		/// <summary>
		/// Maps a 6-bit console colour number to RGB. Any value outside 0x00 to 0x3F falls through
		/// to black.
		/// </summary>
		private System.Drawing.Color getNESColor(int index) {
			switch(index) {
				case 0x00://757575
					return System.Drawing.Color.FromArgb(117,117,117);
				case 0x01://271B8F
					return System.Drawing.Color.FromArgb(39, 27, 143);
				case 0x02://0000AB
					return System.Drawing.Color.FromArgb(0,0,171);
				case 0x03://47009F
					return System.Drawing.Color.FromArgb(71,0,159);
				case 0x04://8F0077
					return System.Drawing.Color.FromArgb(143,0, 119);
				case 0x05://AB0013
					return System.Drawing.Color.FromArgb(171,0,19);
				case 0x06://A70000
					return System.Drawing.Color.FromArgb(167,0,0);
				case 0x07://7F0B00
					return System.Drawing.Color.FromArgb(127,11,0);
				case 0x08://432F00
					return System.Drawing.Color.FromArgb(67,47,0);
				case 0x09://004700
					return System.Drawing.Color.FromArgb(0,71,0);
				case 0x0A://005100
					return System.Drawing.Color.FromArgb(0,81,0);
				case 0x0B://003F17
					return System.Drawing.Color.FromArgb(0,63,23);
				case 0x0C://1B3F5F
					return System.Drawing.Color.FromArgb(27,63,95);
				case 0x0D://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x0E://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x0F://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x10://BCBCBC
					return System.Drawing.Color.FromArgb(188,188,188);
				case 0x11://0073EF
					return System.Drawing.Color.FromArgb(0,115,239);
				case 0x12://233BEF
					return System.Drawing.Color.FromArgb(35,59,239);
				case 0x13://8300F3
					return System.Drawing.Color.FromArgb(131,0,243);
				case 0x14://BF00BF
					return System.Drawing.Color.FromArgb(191,0,191);
				case 0x15://E7005B
					return System.Drawing.Color.FromArgb(231,0,91);
				case 0x16://DB2B00
					return System.Drawing.Color.FromArgb(219,43,0);
				case 0x17://CB4F0F
					return System.Drawing.Color.FromArgb(203,79,15);
				case 0x18://8B7300
					return System.Drawing.Color.FromArgb(139,115,0);
				case 0x19://009700
					return System.Drawing.Color.FromArgb(0,151,0);
				case 0x1A://00AB00
					return System.Drawing.Color.FromArgb(0,171,0);
				case 0x1B://00933B
					return System.Drawing.Color.FromArgb(0,147,59);
				case 0x1C://00838B
					return System.Drawing.Color.FromArgb(0,131,139);
				case 0x1D://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x1E://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x1F://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x20://FFFFFF
					return System.Drawing.Color.FromArgb(255,255,255);
				case 0x21://3FBFFF
					return System.Drawing.Color.FromArgb(63,191,255);
				case 0x22://5F97FF
					return System.Drawing.Color.FromArgb(95,151,255);
				case 0x23://A78BFD
					return System.Drawing.Color.FromArgb(167, 139, 253);
				case 0x24://F77BFF
					return System.Drawing.Color.FromArgb(247,123, 255);
				case 0x25://FF77B7
					return System.Drawing.Color.FromArgb(255, 119,183);
				case 0x26://FF7763
					return System.Drawing.Color.FromArgb(255, 119, 99);
				case 0x27://FF9B3B
					return System.Drawing.Color.FromArgb(255,155,59);
				case 0x28://F3BF3F
					return System.Drawing.Color.FromArgb(243,191,63);
				case 0x29://83D313
					return System.Drawing.Color.FromArgb(131,211,19);
				case 0x2A://4FDF4B
					return System.Drawing.Color.FromArgb(79,223,75);
				case 0x2B://58F898
					return System.Drawing.Color.FromArgb(88,248,152);
				case 0x2C://00EBDB
					return System.Drawing.Color.FromArgb(0,235,219);
				case 0x2D://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x2E://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x2F://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x30://FFFFFF
					return System.Drawing.Color.FromArgb(255,255,255);
				case 0x31://ABE7FF
					return System.Drawing.Color.FromArgb(171,231,255);
				case 0x32://C7D7FF
					return System.Drawing.Color.FromArgb(199,215,255);
				case 0x33://D7CBFF
					return System.Drawing.Color.FromArgb(215,203,255);
				case 0x34://FFC7FF
					return System.Drawing.Color.FromArgb(255,199,255);
				case 0x35://FFC7DB
					return System.Drawing.Color.FromArgb(255,199,219);
				case 0x36://FFBFB3
					return System.Drawing.Color.FromArgb(255,191,179);
				case 0x37://FFDBAB
					return System.Drawing.Color.FromArgb(255,219,171);
				case 0x38://FFE7A3
					return System.Drawing.Color.FromArgb(255,231,163);
				case 0x39://E3FFA3
					return System.Drawing.Color.FromArgb(227,255,163);
				case 0x3A://ABF3BF
					return System.Drawing.Color.FromArgb(171,243,191);
				case 0x3B://B3FFCF
					return System.Drawing.Color.FromArgb(179,255,207);
				case 0x3C://9FFFF3
					return System.Drawing.Color.FromArgb(159,255,243);
				case 0x3D://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x3E://000000
					return System.Drawing.Color.FromArgb(0,0,0);
				case 0x3F://000000
					return System.Drawing.Color.FromArgb(0,0,0);
			}
			return System.Drawing.Color.FromArgb(0,0,0);
		}

		private void SKLevelDisplayControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// These use the same 17-by-14 grid as getColumnPosition and getRowPosition, so the
			// cursor lands on the cell under the mouse in screen columns. Integer division
			// truncates, so the result stays between 0 and 16 while the mouse is inside the client
			// area.
			this.CursorX=e.X*17/this.ClientRectangle.Width;
			this.CursorY=e.Y*14/this.ClientRectangle.Height;
		}

		private void SKLevelDisplayControl_MouseLeave(object sender, System.EventArgs e) {
			// Only X is reset. Paint hides the cursor whenever either coordinate is negative, so
			// this is enough to hide it until the mouse moves again.
			this.CursorX=-1;
		}

		public void Update(object sender) {
			// Invalidate only queues a repaint. The map is copied before that repaint runs, so the
			// order here does not matter.
			this.Invalidate();
			if(this.level==null) {
				return;
			}
			//get our info from the level
			this.GrabMapFromLevel(this.level);
		}

		/// <summary>
		/// Copies the level into the display buffer. Generators on an empty 0x10 cell are drawn as
		/// block 5 so they are visible. The door and key are written only when Dorky is set. The
		/// level itself is never changed.
		/// </summary>
		public void GrabMapFromLevel(Level newLevel) {
			//Sets render data based off the data in the level

			//tiles
			for(int r=0;r<14;r++) {
				for(int c=0;c<16;c++) {
					this.WriteBlock(c, r, newLevel.ReadBlock(c, r));
				}
			}

			//generators
			if(newLevel.ReadBlock(newLevel.Generator1X, newLevel.Generator1Y)==0x10) {
				//empty block to have a monster above it
				this.WriteBlock(newLevel.Generator1X, newLevel.Generator1Y, 0x5);
			}
			if(newLevel.ReadBlock(newLevel.Generator2X, newLevel.Generator2Y)==0x10) {
				//empty block to have a monster above it
				this.WriteBlock(newLevel.Generator2X, newLevel.Generator2Y, 0x5);
			}
			//dorky
			if(newLevel.Dorky) {
				//door
				this.WriteBlock(newLevel.DoorX, newLevel.DoorY, 2);
				//key
				this.WriteKey(newLevel.KeyX, newLevel.KeyY, newLevel.KeyCovered, newLevel.KeyHidden);
			}

			//dana
			this.WriteDana(newLevel.DanaX, newLevel.DanaY);
		}
	}
}
