/*
 * A level editor window for a 53-level NES ROM image. Opening a file checks the image, then parses
 * every level into a Level object from one of two layouts: the original 0x10010-byte layout or the
 * expanded 0x18010-byte layout. It also builds an expanded 0x18010-byte output buffer. The panel
 * buttons set editMode, and the mouse handlers then change the current level through grab. Saving
 * serializes all levels into the output buffer and writes it to disk. A file must be opened first:
 * the Edit buttons are enabled and modifiedRom is allocated only after a successful open, and
 * saving returns early while modifiedRom is null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime;

namespace SKEdit
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private SKLevelDisplayControl skLevelDisplayControl1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The file exactly as read from disk; every parser indexes into it by file offset.
		/// </summary>
		private byte[] romImage;
		private MenuItem menuItem4;
		/// <summary>
		/// A 0x3FF0-byte image of the level slots, copied into modifiedRom at 0xC010 so that
		/// hackImage[k] lands at modifiedRom[0xC010 + k]. Each level owns 256 bytes: 192 grid
		/// bytes, header bytes at 0xC0, the end bytes at 0xCA and the monster list at 0xD0.
		/// </summary>
		private byte[] hackImage;
		/// <summary>
		/// The output buffer that gets saved, always 0x18010 bytes once a file is open; null before
		/// that.
		/// </summary>
		private byte[] modifiedRom;
		private System.Windows.Forms.Panel panel1;
		private MonsterList monsterList1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button buttonMonsters;
		private System.Windows.Forms.Button buttonMap;
		/// <summary>
		/// One entry per level, indexed 0-52; the level spinner's values 1-53 map onto it minus
		/// one.
		/// </summary>
		private Level[] levels;
		/// <summary>
		/// Zero-based index of the shown level, read by the apply, seal and mouse code.
		/// </summary>
		private int currentLevel;
		/// <summary>
		/// Selects how mouse events act: 0 does nothing, 1 moves monsters, 2 moves generators, 3
		/// moves Dana, door and key, and 4 paints map tiles.
		/// </summary>
		private int editMode;
		private System.Windows.Forms.Button buttonMirrors;
		private MirrorEditMain mirrorEditMain1;
		private System.Windows.Forms.Button buttonOptions;
		private System.Windows.Forms.Button buttonGameOptions;
		private LevelSettings levelSettings1;
		private System.Timers.Timer timer1;
		private MapEdit mapEdit1;
		/// <summary>
		/// -1 means nothing is held. In mode 1 it is a monster index; in mode 2, 0 or 1 picks a
		/// generator; in mode 3, 0, 1 and 2 pick Dana, the door and the key.
		/// </summary>
		private int grab;  // Used to drag the door, dana or key
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// 16368 = 0x3FF0, the exact span from 0xC010 up to 0x10000 in the expanded image. 53
			// slots of 256 bytes use 13568 of it.
			hackImage = new byte[16368];
			// The Level objects must exist before any file is opened, because the timer handler
			// and loadLevel index into this array.
			levels = new Level[53];
			for (int i = 0; i < 53; i++)
				levels[i] = new Level();
			editMode = 0;
			grab = -1;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.skLevelDisplayControl1 = new SKLevelDisplayControl();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.panel1 = new System.Windows.Forms.Panel();
			this.mapEdit1 = new MapEdit();
			this.levelSettings1 = new LevelSettings();
			this.mirrorEditMain1 = new MirrorEditMain();
			this.monsterList1 = new MonsterList();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonGameOptions = new System.Windows.Forms.Button();
			this.buttonMirrors = new System.Windows.Forms.Button();
			this.buttonMap = new System.Windows.Forms.Button();
			this.buttonOptions = new System.Windows.Forms.Button();
			this.buttonMonsters = new System.Windows.Forms.Button();
			this.timer1 = new System.Timers.Timer();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem4,
																					  this.menuItem3});
			this.menuItem1.Text = "File";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "Open";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "Save";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "Exit";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.Location = new System.Drawing.Point(8, 56);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(534, 104);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.skLevelDisplayControl1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(550, 467);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// skLevelDisplayControl1
			// 
			this.skLevelDisplayControl1.CursorX = 10;
			this.skLevelDisplayControl1.CursorY = 10;
			this.skLevelDisplayControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skLevelDisplayControl1.Level = null;
			this.skLevelDisplayControl1.Location = new System.Drawing.Point(3, 16);
			this.skLevelDisplayControl1.Name = "skLevelDisplayControl1";
			this.skLevelDisplayControl1.Size = new System.Drawing.Size(544, 448);
			this.skLevelDisplayControl1.TabIndex = 0;
			this.skLevelDisplayControl1.Theme = 0;
			this.skLevelDisplayControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skLevelDisplayControl1_MouseUp);
			this.skLevelDisplayControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.skLevelDisplayControl1_MouseMove);
			this.skLevelDisplayControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skLevelDisplayControl1_MouseDown);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.numericUpDown1);
			this.groupBox2.Controls.Add(this.richTextBox1);
			this.groupBox2.Location = new System.Drawing.Point(0, 467);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(550, 168);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.TabIndex = 2;
			this.label1.Text = "Level:";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Location = new System.Drawing.Point(120, 24);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   53,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Minimum = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.TabIndex = 1;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.mapEdit1);
			this.panel1.Controls.Add(this.levelSettings1);
			this.panel1.Controls.Add(this.mirrorEditMain1);
			this.panel1.Controls.Add(this.monsterList1);
			this.panel1.Location = new System.Drawing.Point(560, 88);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(640, 544);
			this.panel1.TabIndex = 3;
			// 
			// mapEdit1
			// 
			this.mapEdit1.Location = new System.Drawing.Point(344, 8);
			this.mapEdit1.Name = "mapEdit1";
			this.mapEdit1.Size = new System.Drawing.Size(272, 264);
			this.mapEdit1.TabIndex = 3;
			this.mapEdit1.Visible = false;
			// 
			// levelSettings1
			// 
			this.levelSettings1.Level = null;
			this.levelSettings1.Location = new System.Drawing.Point(8, 976);
			this.levelSettings1.Name = "levelSettings1";
			this.levelSettings1.Size = new System.Drawing.Size(336, 424);
			this.levelSettings1.TabIndex = 2;
			this.levelSettings1.Visible = false;
			// 
			// mirrorEditMain1
			// 
			this.mirrorEditMain1.Location = new System.Drawing.Point(0, 424);
			this.mirrorEditMain1.Name = "mirrorEditMain1";
			this.mirrorEditMain1.Size = new System.Drawing.Size(624, 552);
			this.mirrorEditMain1.TabIndex = 1;
			this.mirrorEditMain1.Visible = false;
			// 
			// monsterList1
			// 
			this.monsterList1.Location = new System.Drawing.Point(8, 8);
			this.monsterList1.Monsters = null;
			this.monsterList1.Name = "monsterList1";
			this.monsterList1.Size = new System.Drawing.Size(328, 416);
			this.monsterList1.Sprites = null;
			this.monsterList1.TabIndex = 0;
			this.monsterList1.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.buttonGameOptions);
			this.groupBox3.Controls.Add(this.buttonMirrors);
			this.groupBox3.Controls.Add(this.buttonMap);
			this.groupBox3.Controls.Add(this.buttonOptions);
			this.groupBox3.Controls.Add(this.buttonMonsters);
			this.groupBox3.Enabled = false;
			this.groupBox3.Location = new System.Drawing.Point(560, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(296, 80);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Edit";
			// 
			// buttonGameOptions
			// 
			this.buttonGameOptions.Location = new System.Drawing.Point(104, 48);
			this.buttonGameOptions.Name = "buttonGameOptions";
			this.buttonGameOptions.Size = new System.Drawing.Size(88, 23);
			this.buttonGameOptions.TabIndex = 4;
			this.buttonGameOptions.Text = "Game Options";
			this.buttonGameOptions.Click += new System.EventHandler(this.buttonGameOptions_Click);
			// 
			// buttonMirrors
			// 
			this.buttonMirrors.Location = new System.Drawing.Point(104, 16);
			this.buttonMirrors.Name = "buttonMirrors";
			this.buttonMirrors.Size = new System.Drawing.Size(88, 23);
			this.buttonMirrors.TabIndex = 3;
			this.buttonMirrors.Text = "Mirrors";
			this.buttonMirrors.Click += new System.EventHandler(this.buttonMirrors_Click);
			// 
			// buttonMap
			// 
			this.buttonMap.Location = new System.Drawing.Point(8, 48);
			this.buttonMap.Name = "buttonMap";
			this.buttonMap.Size = new System.Drawing.Size(88, 23);
			this.buttonMap.TabIndex = 2;
			this.buttonMap.Text = "Map";
			this.buttonMap.Click += new System.EventHandler(this.buttonMap_Click);
			// 
			// buttonOptions
			// 
			this.buttonOptions.Location = new System.Drawing.Point(200, 16);
			this.buttonOptions.Name = "buttonOptions";
			this.buttonOptions.Size = new System.Drawing.Size(88, 23);
			this.buttonOptions.TabIndex = 1;
			this.buttonOptions.Text = "Level Options";
			this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
			// 
			// buttonMonsters
			// 
			this.buttonMonsters.Location = new System.Drawing.Point(8, 16);
			this.buttonMonsters.Name = "buttonMonsters";
			this.buttonMonsters.Size = new System.Drawing.Size(88, 23);
			this.buttonMonsters.TabIndex = 0;
			this.buttonMonsters.Text = "Monsters";
			this.buttonMonsters.Click += new System.EventHandler(this.buttonMonsters_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1208, 649);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "SKEdit v3.7b";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reads a ROM, checks it, parses all 53 levels, shows level 1, and builds modifiedRom. An
		/// original-size image is expanded with a new 32 KB region and patched; an expanded image
		/// is copied as is.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openDialog = new OpenFileDialog();
			DialogResult result = openDialog.ShowDialog();
			if (result == DialogResult.Cancel)
				return;
			// Kept so a failed open can fall back to the image that was open before.
			byte[] lastImage = romImage;
			try
			{
				FileStream fs = new FileStream(openDialog.FileName, FileMode.Open);
				BinaryReader r = new BinaryReader(fs);
				// Reads the whole file in one call, so the size checks below see the real file
				// length.
				romImage = r.ReadBytes((int)fs.Length);
				r.Close();
				fs.Close();
				Log("File successfully opened.");
				// The first three bytes must spell "NES", the iNES signature. Setting romImage to
				// null here makes the next .Length read throw, which sends control to the catch
				// block.
				if ((romImage[0] != 'N') || (romImage[1] != 'E') || (romImage[2] != 'S'))
				{
					romImage = null;
					Log("Bad format!");
				}
				// Only two sizes are accepted: 16-byte header plus 64 KB (original) or plus 96 KB
				// (expanded). A rejected size leaves romImage null, so a later .Length read throws
				// at the latest and control reaches the catch block.
				if ((romImage.Length != 0x10010) && (romImage.Length != 0x18010))
				{
						romImage = null;
					Log("Bad rom size!");
				}
				// The display control needs the image before any level is parsed, since both
				// readers draw into it.
				skLevelDisplayControl1.romImage = romImage;
				skLevelDisplayControl1.LoadGraphicsFromRom(romImage);
				monsterList1.Sprites = skLevelDisplayControl1.Sprites;
				// The file size alone picks the parser, so an expanded file is always read through
				// the slot layout.
				if (romImage.Length == 0x10010)
				{
					for (int i = 0; i < 53; i++)
					{
						readLevelUnModified(i);
					}
				}
				if (romImage.Length == 0x18010)
				{
					for (int i = 0; i < 53; i++)
					{
						readLevelHacked(i);
					}
				}
				// Display current level.
				currentLevel = 0;
				// Every level has been parsed into the display control in turn; loadLevel redraws
				// it from levels[0].
				loadLevel();
				numericUpDown1.Enabled = true;

				// Also, make a second buffer for the modified ROM.
				modifiedRom = new byte[0x18010];
				// Read all old data.
				if (romImage.Length == 0x10010)
				{
					// Copy the INES header and the lower bank.
					Array.Copy(romImage, 0, modifiedRom, 0, 0x8010);
					// Copy the device mode data.
					Array.Copy(romImage, 0x8000, modifiedRom, 0x10000, 0x10);
					// Copy the upper bank.
					Array.Copy(romImage, 0x8010, modifiedRom, 0x10010, 0x8000);
					// Copy the new levels.
					Array.Copy(hackImage, 0, modifiedRom, 0xC010, 0x3ff0);
					// Make it MMC1.
					modifiedRom[0x4] = 4;
					modifiedRom[0x6] = 0x20;
					modifiedRom[0x7] = 0x40;
					// Copy the iNES CRC into the hack.
					modifiedRom[0xff] = 0;
					modifiedRom[0x100] = 1;
					modifiedRom[0x101] = 2;
					modifiedRom[0x102] = 3;
					// New timer.
					modifiedRom[0xd30] = 0;
					// Badness to fix timer.
					modifiedRom[0x188f] = 0xea;
					modifiedRom[0x1890] = 0xea;
					modifiedRom[0x1891] = 0xea;
					// New dropping monsters index. (Unused at this time).
					for (int i = 0; i < 53; i++)
					{
						// Fills the four per-level pointer tables so that every level points at
						// the same addresses. The monster pointer becomes 0x07A0 (low 0xA0 at
						// 0x5CFC, high 0x07 at 0x5D31), and the level loading pointer becomes
						// 0x0790 (low 0x90 at 0x6A2C, high 0x07 at 0x6A61).
						modifiedRom[0x5cfc+i] = 0xa0;
						modifiedRom[0x5d31+i] = 0x07;

						modifiedRom[0x6A2C+i] = 0x90;
						modifiedRom[0x6A61+i] = 0x07;
					}

					// New Dana cycle color code.
					byte[] newDanaHack = {0x10, 0xbd, 0x00, 0x9a, 0x9d, 0xcf, 0x07,
								 0xca, 0xd0, 0xf7, 0x4c, 0xd0, 0x07, 0x60, 0xa9,
								 0x13, 0x9d, 0x11, 0x80, 0x20, 0x01, 0x80, 0xa9,
								 0x03, 0x9d, 0x11, 0x80, 0x4c, 0x00, 0x9a, 0x00,
								 0x9a};
					// Patch bytes written into the copied original bank at file offset 6659.
					Array.Copy(newDanaHack, 0, modifiedRom, 6659, newDanaHack.Length);

					// New Dana hack.
					byte[] newDanaHack2 = {0x40, 0xad, 0x28, 0x04, 0x18, 0x69, 0xbf, 0x85,
										 0x01, 0xa9, 0xff, 0x85, 0x00, 0xa0, 0xc0, 0xad,
										 0x28, 0x04, 0xc9, 0x30, 0xf0, 0x22, 0xa5, 0x7c,
										 0x6a, 0x90, 0x1d, 0xb1, 0x00, 0xc9, 0xf8, 0xf0,
										 0x17, 0x29, 0x3f, 0xc9, 0x2e, 0x90, 0x11, 0xb1,
										 0x00, 0x29, 0x80, 0x2a, 0x90, 0x05, 0xa9, 0x90,
										 0x18, 0x90, 0x07, 0xa9, 0x10, 0x18, 0x90, 0x02,
										 0xb1, 0x00, 0x99, 0x13, 0x03, 0x88, 0xd0, 0xcf,
										 0xa0, 0x10, 0xa9, 0xf8, 0x99, 0x03, 0x03, 0x99,
										 0xd3, 0x03, 0x88, 0xd0, 0xf7, 0xad, 0x28, 0x04,
										 0x18, 0x69, 0xc0, 0x85, 0x01, 0xa9, 0xbf, 0x85,
										 0x00, 0xa0, 0x40, 0xb1, 0x00, 0x99, 0x8F, 0x07,
										 0x88, 0xd0, 0xf8, 0xad, 0x28, 0x04, 0x0a, 0x0a,
										 0x0a, 0x0a, 0x18, 0x69, 0x00, 0x85, 0x00, 0xad,
										 0x28, 0x04, 0x4a, 0x4a, 0x4a, 0x4a, 0x18, 0x69,
										 0xf5, 0x85, 0x01, 0x38, 0xa5, 0x00, 0xe9, 0x01,
										 0x85, 0x00, 0xa5, 0x01, 0xe9, 0x00, 0x85, 0x01,
										 0xa0, 0x10, 0xb1, 0x00, 0x99, 0x7f, 0x07, 0x88,
										 0xd0, 0xf8, 0x60};
					// Placed at 0x8010, the first byte of the inserted 32 KB region, ahead of the
					// level slots that start at 0xC010.
					Array.Copy(newDanaHack2, 0, modifiedRom, 0x8010, newDanaHack2.Length);

					// New ammo screen.
					modifiedRom[0x5C10] = 0x80;
					// Sets entries 0 and 1 of the pointer tables that readLevelUnModified uses.
					// Schedules read low bytes at 0x5C10 and high bytes at 0x5C20, giving 0x0780
					// and 0x0788. Drop monsters read low bytes at 0x5C30 and high bytes at 0x5C41,
					// giving 0x07C0 and 0x07C8. applyMonstersToNewROM writes header bytes 0,1,0,1
					// to select them.
					modifiedRom[0x5C11] = 0x88;
					// Top.
					modifiedRom[0x5C20] = 0x07;
					modifiedRom[0x5C21] = 0x07;
					// Bottom.
					modifiedRom[0x5C30] = 0xC0;
					modifiedRom[0x5C31] = 0xC8;
					// Bottom.
					modifiedRom[0x5C41] = 0x07;
					// The 48 cleared bytes at 0x3FF2 cover the two 24-byte bitmaps that
					// readLevelUnModified reads for islands (0x3FF2) and mines (0x400A).
					modifiedRom[0x5C42] = 0x07;

					// Clear remaining data.
					for (int i = 0; i < 48; i++)
						modifiedRom[0x3FF2+i] = 0;
				}
				else
				{
					// Just copy over old data.
					Array.Copy(romImage, 0, modifiedRom, 0, romImage.Length);
				}

				// Enabled only after every step above succeeds, so the editing panels never run
				// without modifiedRom.
				groupBox3.Enabled = true;
			}
			catch
			{
				// The image opened before stays in use.
				romImage = lastImage;
				skLevelDisplayControl1.romImage = romImage;
				Log("Error reading file: " + openDialog.FileName);
				MessageBox.Show("Error reading file!");
			}
		}

		/// <summary>
		/// Appends one line to the status box at the bottom of the form.
		/// </summary>
		private void Log(string message)
		{
			richTextBox1.AppendText(message + "\n");
		}
		/// <summary>
		/// Parses one level from an expanded image. The grid comes as 192 raw bytes at 0xC010 +
		/// index*256 and the header at 0xC0D0 + index*256. Results go both into levels[index] and
		/// into the display control, and the display grid is copied back into hackImage.
		/// </summary>
		private void readLevelHacked(int index)
		{
			// The display control is shared by all levels, so monsters from the previously parsed
			// level must be cleared first.
			skLevelDisplayControl1.ClearMonsters();
			if (index < 0)
				return;
			// Fills rows 1-12 with 0x10 and rows 0 and 13 with 0xF8 walls, so cells the file does
			// not set keep a defined value.
			for (int y = 1; y < 13; y++)
			{
				for (int x = 0; x < 16; x++)
				{
					skLevelDisplayControl1.WriteBlock(x, y, 0x10);
					levels[index].WriteBlock(x, y, 0x10);
				}
			}
			// Draw walls
			for (int x = 0; x < 16; x++)
			{
				skLevelDisplayControl1.WriteBlock(x, 0, 0xf8);
				skLevelDisplayControl1.WriteBlock(x, 13, 0xf8);
				levels[index].WriteBlock(x, 0, 0xf8);
				levels[index].WriteBlock(x, 13, 0xf8);
			}

			// Raw grid: 12 rows of 16 bytes, stored row by row. Stored row j becomes level row
			// j+1, because row 0 is the wall.
			int offset = 0xC010 + index * 256;
			for (int j = 0; j < 12; j++)
			{
				for (int i = 0; i < 16; i++)
				{
					levels[index].WriteBlock(i, j+1, romImage[offset+i+j*16]);
				}
			}
			skLevelDisplayControl1.Invalidate();

			// Addresses are built as CPU addresses and converted back with +0x10-0x8000, so
			// tptr+0x10-0x8000 is file offset 0xC0D0 + index*256, the slot's header.
			int tptr = 0xC0D0 + index * 256 + 0x8000 - 0x10;
			// Read the drop schedules and pixies now.
			int scheduleA = 0xF510 + index * 16 + 0x8000 - 0x10; // Schedule A
			// Schedules sit in a separate 16-byte-per-level table at file offset 0xF510 +
			// index*16, A in the first 8 bytes and B in the next 8. The pixie lists are at slot
			// offsets 0xF0 and 0xF8.
			int scheduleB = 0xF518 + index * 16 + 0x8000 - 0x10; // Schedule B
			int pixiesA = 0xC100 + index * 256 + 0x8000 - 0x10; // pixies A
			int pixiesB = 0xC108 + index * 256 + 0x8000 - 0x10; // pixies B
			for (int i = 0; i < 8; i++)
			{
				levels[index].DropScheduleA[i] = romImage[scheduleA-0x8000+i+0x10];
				levels[index].DropScheduleB[i] = romImage[scheduleB-0x8000+i+0x10];
				levels[index].DropMonstersA[i] = romImage[pixiesA-0x8000+i+0x10];
				levels[index].DropMonstersB[i] = romImage[pixiesB-0x8000+i+0x10];
			}
			// Header byte 4 holds flags: bit 6 marks the key covered, bit 7 marks it hidden.
			levels[index].UnknownData[1] = romImage[tptr+0x4+0x10-0x8000];
			tptr += 5;
			int xVal, yVal;
			// Header bytes 5-9 each pack a cell as x in the low nibble and y in the high nibble;
			// for example 0x53 is x=3, y=5. A zero door byte means the level has no door, so no
			// door block is drawn.
			byte result = romImage[tptr+0x10-0x8000];
			bool dorky = true;
			tptr++;
			xVal = result & 0xF;
			yVal = result >> 4;
			if (result != 0)
				skLevelDisplayControl1.WriteBlock(xVal, yVal, 2);
			if (result == 0)
				dorky = false;
			levels[index].DoorX = xVal;
			levels[index].DoorY = yVal;

			result = romImage[tptr+0x10-0x8000];
			tptr++;
			xVal = result & 0xF;
			yVal = result >> 4;
			if (result == 0)
				dorky = false;
			levels[index].KeyCovered = (levels[index].UnknownData[1] & 0x40) == 0x40;
			levels[index].KeyHidden = (levels[index].UnknownData[1] & 0x80) == 0x80;
			skLevelDisplayControl1.WriteKey(xVal, yVal, levels[index].KeyCovered, levels[index].KeyHidden);
			levels[index].KeyX = xVal;
			levels[index].KeyY = yVal;
			// Dorky is true only when both the door byte and the key byte are nonzero.
			levels[index].Dorky = dorky;

			result = romImage[tptr+0x10-0x8000];
			tptr++;
			xVal = result & 0xF;
			yVal = result >> 4;
			skLevelDisplayControl1.WriteDana(xVal, yVal);
			levels[index].DanaX = xVal;
			levels[index].DanaY = yVal;

			result = romImage[tptr+0x10-0x8000];
			tptr++;
			xVal = result & 0xF;
			yVal = result >> 4;
			levels[index].Generator2X = xVal;
			levels[index].Generator2Y = yVal;
			skLevelDisplayControl1.WriteBlock(xVal, yVal, 5);

			result = romImage[tptr+0x10-0x8000];
			tptr++;
			xVal = result & 0xF;
			yVal = result >> 4;
			levels[index].Generator1X = xVal;
			levels[index].Generator1Y = yVal;
			skLevelDisplayControl1.WriteBlock(xVal, yVal, 5);

			// Runs the tile stream from header byte 10 until it reaches a command byte of 0xE0 or
			// above. That final byte stays in result and later supplies the theme.
			for (result = romImage[tptr+0x10-0x8000]; result < 0xe0; )
			{
				byte tile = result;
				tptr++;
				result = romImage[tptr+0x10-0x8000];
				// Multi write: a marker 0xC1-0xDF gives count = marker-0xC0+1, then comes one tile
				// byte, then count position bytes. For example, C1 90 23 45 writes tile 0x90 at
				// (3,2) and (5,4). The byte read just before the loop already holds the first
				// position.
				if (tile > 0xC0)
				{
					// Multi write.
					int count = tile - 0xC0 + 1;
					tile = result;
					tptr++;
					result = romImage[tptr+0x10-0x8000];
					// Skip third byte.
					tptr++;
					for (int i = 0; i < count; i++)
					{
						byte pos = result;
						result = romImage[tptr+0x10-0x8000];
						tptr++;
						xVal = pos & 0xF;
						yVal = pos >> 4;
						skLevelDisplayControl1.WriteBlock(xVal, yVal, tile);
						levels[index].WriteBlock(xVal, yVal, tile);
					}
					// After the loop, tptr is one past the next command; stepping back leaves tptr
					// and result both on that command.
					tptr--;
					result = romImage[tptr+0x10-0x8000];
				}
				else
				{
					// Do single write.
					byte pos = result;
					// Single write is two bytes, tile then position; afterwards result holds the
					// following command byte.
					result = romImage[tptr+0x10-0x8000];
					tptr++;
					result = romImage[tptr+0x10-0x8000];
					xVal = pos & 0xF;
					yVal = pos >> 4;
					skLevelDisplayControl1.WriteBlock(xVal, yVal, tile);
					levels[index].WriteBlock(xVal, yVal, tile);
				}
			}

			// Write sealed cage.
			byte[] levelsWithCages = { 9, 13, 17, 19, 21, 29, 46, 47 };
			// The table lists 1-based level numbers. For the i-th of them, 0x3FD6+i holds the cage
			// cell packed like the header positions.
			for (int i = 0; i < 8; i++)
			{
				if (index == levelsWithCages[i]-1)
				{
					byte cage = romImage[0x3FD6+i];
					xVal = cage & 0xF;
					yVal = cage >> 4;
					skLevelDisplayControl1.WriteBlock(xVal, yVal, 0x60);
					levels[index].WriteBlock(xVal, yVal, 0x60);
				}
			}

			skLevelDisplayControl1.currentLevel = index;
			// Bits 2-3 of the end byte give the theme; for example 0xE8 >> 2 = 0x3A, and 0x3A & 3
			// = 2.
			skLevelDisplayControl1.Theme = (result >> 2) & 0x3;
			levels[index].Theme = (result >> 2) & 0x3;

			// Copy new dana entry point
			for (int i = 0; i < 2; i++)
			{
				// Copies the end byte and the byte after it into slot offset 0xCA, which lands at
				// 0xC0DA, directly after the 10 header bytes.
				hackImage[index*256+0xCA+i] = romImage[tptr+0x10-0x8000+i];
			}

			// Grab monsters and load them in.
			int monsterLoc = 0x140D0 + index * 256;
			// The monster list at file offset 0xC0E0 + index*256 is copied whole into slot offset
			// 0xD0. Byte 0 is kept in UnknownData[0], then come (index, position) pairs up to a
			// zero index byte.
			for (int i = 0; i < 32; i++)
			{
				hackImage[0xD0+index*256+i] = romImage[monsterLoc+0x10-0x8000+i];
			}
			// Grab monster ptr
			levels[index].UnknownData[0] = romImage[monsterLoc-0x8000+0x10];
			monsterLoc++;
			int counter = 0;
			// Clear out all monsters.
			for (int i = 0; i < 13; i++)
				levels[index].MonsterData[i].Enabled = false;
			// Only the first 13 MonsterData entries are cleared above, and the loop stops at the
			// first zero index byte.
			while (romImage[monsterLoc-0x8000+0x10] != 0)
			{
				byte idx = romImage[monsterLoc-0x8000+0x10];
				int x = romImage[monsterLoc-0x8000+0x10+1]&0x0F;
				int y = romImage[monsterLoc-0x8000+0x10+1]>>4;
				levels[index].MonsterData[counter].Enabled = true;
				levels[index].MonsterData[counter].Index = idx;
				levels[index].MonsterData[counter].X = x;
				levels[index].MonsterData[counter].Y = y;
				monsterLoc += 2;
				counter++;
			}
			skLevelDisplayControl1.SetMonsters(levels[index].MonsterData);

			// Load extra bombjack for 
			// Hacked level 17
			if (index == 16)
			{
				byte pos = romImage[128+14367];
				// Add bomack to level
				skLevelDisplayControl1.AddBombjack(pos & 0xF, pos >> 4);
			}

			// Hacked level 39
			if (index == 38)
			{
				byte pos = romImage[128+14612];
				// Add bomack to level
				skLevelDisplayControl1.AddBombjack(pos & 0xF, pos >> 4);
			}

			// Now write the level back out.
			for (int j = 0; j < 12; j++)
			{
				for (int i = 0; i < 16; i++)
				{
					// The grid is read back from the display control, so the door, generators,
					// cage and sprites drawn above are included. The switch turns those markers
					// into plain blocks before they are stored.
					byte b = skLevelDisplayControl1.ReadBlock(i, j+1);
					switch (b)
					{
						// These blocks might end up generating random holes.
						// so when writing the level back out, we change the block
						// to an iron block.
						case 0x02:
						case 0x06:
						case 0x60:
							b = 0x10;
							break;
						// Random iron block that is protected by a monster.
						case 0x86:
							b = 144;
							break;

					}
					hackImage[i+j*16+index*256] = b;
				}
			}
		}
		/// <summary>
		/// Parses one level from an original image. The grid comes from bitmaps and a tile stream,
		/// and the header is found through per-level pointer tables. The header layout, tile
		/// stream, cage, monster and grid write-back steps match readLevelHacked; only the grid and
		/// the pointers are found differently.
		/// </summary>
		private void readLevelUnModified(int index)
		{
			skLevelDisplayControl1.ClearMonsters();
			if (index < 0)
				return;
			for (int y = 1; y < 13; y++)
			{
				for (int x = 0; x < 16; x++)
				{
					skLevelDisplayControl1.WriteBlock(x, y, 0x10);
					levels[index].WriteBlock(x, y, 0x10);
				}
			}
			// Draw walls
			for (int x = 0; x < 16; x++)
			{
				skLevelDisplayControl1.WriteBlock(x, 0, 0xf8);
				skLevelDisplayControl1.WriteBlock(x, 13, 0xf8);
				levels[index].WriteBlock(x, 0, 0xf8);
				levels[index].WriteBlock(x, 13, 0xf8);
			}
			// Work on bottom first.
			int offset = 0x603C + index * 48;
			// Each level has 48 bitmap bytes at 0x603C + index*48: 24 for 0x90 blocks, then 24 for
			// 0xF8 blocks. Byte j covers row j>>1 + 1, the left half when j is even and the right
			// half when j is odd, with bit 7 as the leftmost cell. For example, j=5 with 0x80 sets
			// (8,3).
			for (int j = 0; j < 24; j++)
			{
				byte data = romImage[j + offset];
				for (int i = 0; i < 8; i++)
				{
					if ((data & 0x80) == 0x80)
					{
						skLevelDisplayControl1.WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0x90);
						levels[index].WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0x90);
					}
					data <<= 1;
				}
			}
			// Work on Iron blocks now.
			offset = 0x6054 + index * 48;
			// The 0xF8 bitmap is applied second, so it overwrites a 0x90 cell set in both bitmaps.
			for (int j = 0; j < 24; j++)
			{
				byte data = romImage[j + offset];
				for (int i = 0; i < 8; i++)
				{
					if ((data & 0x80) == 0x80)
					{
						skLevelDisplayControl1.WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0xF8);
						levels[index].WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0xF8);
					}
					data <<= 1;
				}
			}
			// Islands.
			// In level 20, we need to write islands
			if (index == 19)
			{
				// Only level 20 (index 19) has the island bitmap, in the same 24-byte format.
				offset = 0x3FF2;
				for (int j = 0; j < 24; j++)
				{
					byte data = romImage[j + offset];
					for (int i = 0; i < 8; i++)
					{
						if ((data & 0x80) == 0x80)
						{
							skLevelDisplayControl1.WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0x4);
							levels[index].WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0x4);
						}
						data <<= 1;
					}
				}
			}
			// Mines.
			// In level 30, we need to write mines.
			if (index == 29)
			{
				// Only level 30 (index 29) has the mine bitmap, starting 24 bytes after the
				// islands.
				offset = 0x400A;
				for (int j = 0; j < 24; j++)
				{
					byte data = romImage[j + offset];
					for (int i = 0; i < 8; i++)
					{
						if ((data & 0x80) == 0x80)
						{
							skLevelDisplayControl1.WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0x27);
							levels[index].WriteBlock(i + ((j&1)<<3), (j >> 1)+1, 0x27);
						}
						data <<= 1;
					}
				}
			}

			skLevelDisplayControl1.Invalidate();

			// Get level loading pointer.
			int level_loading_pointer = romImage[0x6A61+index]*256 + romImage[0x6A2C+index];

			// Header bytes 0-3 are indices into pointer tables. Schedules take low bytes at 0x5C10
			// and high bytes at 0x5C20; drop monsters take low bytes at 0x5C30 and high bytes at
			// 0x5C41. Each resulting CPU address is turned into a file offset by -0x8000+0x10.
			int sub_pointer = romImage[level_loading_pointer - 0x8000 + 0x10];
			// Get drop schedule pointer.
			int scheduleA = romImage[0x5C20+sub_pointer] * 256 + romImage[0x5C10+sub_pointer];
			int sub_pointer2 = romImage[level_loading_pointer - 0x8000 + 0x10 + 1];
			// Get other drop schedule pointer.
			int scheduleB = romImage[0x5C20+sub_pointer2] * 256 + romImage[0x5C10+sub_pointer2];
			int sub_pointer3 = romImage[level_loading_pointer - 0x8000 + 0x10 + 2];
			// Get drop monsters pointer.
			int monstersA = romImage[0x5C41+sub_pointer3] * 256 + romImage[0x5C30+sub_pointer3];
			int sub_pointer4 = romImage[level_loading_pointer - 0x8000 + 0x10 + 3];
			// Get other drop monsters pointer.
			int monstersB = romImage[0x5C41+sub_pointer4] * 256 + romImage[0x5C30+sub_pointer4];

			// Load drop schedules from memory.
			for (int i = 0; i < 8; i++)
			{
				levels[index].DropScheduleA[i] = romImage[scheduleA - 0x8000 + 0x10 + i];
				levels[index].DropScheduleB[i] = romImage[scheduleB - 0x8000 + 0x10 + i];
				levels[index].DropMonstersA[i] = romImage[monstersA - 0x8000 + 0x10 + i];
				levels[index].DropMonstersB[i] = romImage[monstersB - 0x8000 + 0x10 + i];
			}

			// Load layout data.
			int l;
			// Copies all 10 header bytes into the slot's header area at 0xC0, so the expanded
			// image starts from the original values.
			for (l = 0; l < 10; l++)
				hackImage[0xC0+index*256+l] = romImage[level_loading_pointer-0x8000+0x10+l];
			// Grab unknown data.
			levels[index].UnknownData[1] = romImage[level_loading_pointer+4-0x8000+0x10];

			// Begin drawing the blocks.
			// Door
			level_loading_pointer += 5;
			int xVal = 0, yVal = 0;
			// level_loading_pointer now points at header byte 5, the door.
			byte result = romImage[level_loading_pointer+0x10-0x8000];
			bool dorky = true;
			level_loading_pointer++;
			xVal = result & 0xF;
			yVal = result >> 4;
			if (result != 0)
				skLevelDisplayControl1.WriteBlock(xVal, yVal, 2);
			if (result == 0)
				dorky = false;
			levels[index].DoorX = xVal;
			levels[index].DoorY = yVal;

			// Key
			result = romImage[level_loading_pointer+0x10-0x8000];
			level_loading_pointer++;
			xVal = result & 0xF;
			yVal = result >> 4;
			// Keys always show.
			if (result == 0)
				dorky = false;
			levels[index].KeyCovered = (levels[index].UnknownData[1] & 0x40) == 0x40;
			levels[index].KeyHidden = (levels[index].UnknownData[1] & 0x80) == 0x80;
			skLevelDisplayControl1.WriteKey(xVal, yVal, levels[index].KeyCovered, levels[index].KeyHidden);
			levels[index].KeyX = xVal;
			levels[index].KeyY = yVal;
			levels[index].Dorky = dorky;

			// Dana entry point.
			result = romImage[level_loading_pointer+0x10-0x8000];
			level_loading_pointer++;
			xVal = result & 0xF;
			yVal = result >> 4;
			skLevelDisplayControl1.WriteDana(xVal, yVal);
			levels[index].DanaX = xVal;
			levels[index].DanaY = yVal;

			// Generator 2 point.
			result = romImage[level_loading_pointer+0x10-0x8000];
			level_loading_pointer++;
			xVal = result & 0xF;
			yVal = result >> 4;
			levels[index].Generator2X = xVal;
			levels[index].Generator2Y = yVal;
			skLevelDisplayControl1.WriteBlock(xVal, yVal, 5);

			// Generator 1 point.
			result = romImage[level_loading_pointer+0x10-0x8000];
			level_loading_pointer++;
			xVal = result & 0xF;
			yVal = result >> 4;
			levels[index].Generator1X = xVal;
			levels[index].Generator1Y = yVal;
			skLevelDisplayControl1.WriteBlock(xVal, yVal, 5);

			for (result = romImage[level_loading_pointer+0x10-0x8000]; result < 0xe0; )
			{
				byte tile = result;
				level_loading_pointer++;
				result = romImage[level_loading_pointer+0x10-0x8000];
				if (tile > 0xC0)
				{
					// Multi write.
					int count = tile - 0xC0 + 1;
					tile = result;
					level_loading_pointer++;
					result = romImage[level_loading_pointer+0x10-0x8000];
					// Skip third byte.
					level_loading_pointer++;
					for (int i = 0; i < count; i++)
					{
						byte pos = result;
						result = romImage[level_loading_pointer+0x10-0x8000];
						level_loading_pointer++;
						xVal = pos & 0xF;
						yVal = pos >> 4;
						skLevelDisplayControl1.WriteBlock(xVal, yVal, tile);
						levels[index].WriteBlock(xVal, yVal, tile);
					}
					level_loading_pointer--;
					result = romImage[level_loading_pointer+0x10-0x8000];
				}
				else
				{
					// Do single write.
					byte pos = result;
					result = romImage[level_loading_pointer+0x10-0x8000];
					level_loading_pointer++;
					result = romImage[level_loading_pointer+0x10-0x8000];
					xVal = pos & 0xF;
					yVal = pos >> 4;
					skLevelDisplayControl1.WriteBlock(xVal, yVal, tile);
					levels[index].WriteBlock(xVal, yVal, tile);
				}
			}

			// Write sealed cage.
			byte[] levelsWithCages = { 9, 13, 17, 19, 21, 29, 46, 47 };
			for (int i = 0; i < 8; i++)
			{
				if (index == levelsWithCages[i]-1)
				{
					byte cage = romImage[0x3FD6+i];
					xVal = cage & 0xF;
					yVal = cage >> 4;
					skLevelDisplayControl1.WriteBlock(xVal, yVal, 0x60);
					levels[index].WriteBlock(xVal, yVal, 0x60);
				}
			}

			skLevelDisplayControl1.currentLevel = index;
			skLevelDisplayControl1.Theme = (result >> 2) & 0x3;
			levels[index].Theme = (result >> 2) & 0x3;

			// Copy new dana entry point
			for (int i = 0; i < 2; i++)
			{
				hackImage[index*256+0xCA+i] = romImage[level_loading_pointer+0x10-0x8000+i];
			}

			// Grab monsters and load them in.
			int monsterLoc = romImage[0x5D31+index]*256 + romImage[0x5CFC+index];
			// The monster list is found through the pointer tables at 0x5CFC (low) and 0x5D31
			// (high) rather than at a fixed slot offset.
			for (int i = 0; i < 32; i++)
			{
				hackImage[0xD0+index*256+i] = romImage[monsterLoc+0x10-0x8000+i];
			}
			// Grab monster ptr
			levels[index].UnknownData[0] = romImage[monsterLoc-0x8000+0x10];
			monsterLoc++;
			int counter = 0;
			// Clear out all monsters.
			for (int i = 0; i < 13; i++)
				levels[index].MonsterData[i].Enabled = false;
			// The list ends at the first zero index byte; entries 13 and above are not cleared
			// beforehand.
			while (romImage[monsterLoc-0x8000+0x10] != 0)
			{
				byte idx = romImage[monsterLoc-0x8000+0x10];
				int x = romImage[monsterLoc-0x8000+0x10+1]&0x0F;
				int y = romImage[monsterLoc-0x8000+0x10+1]>>4;
				levels[index].MonsterData[counter].Enabled = true;
				levels[index].MonsterData[counter].Index = idx;
				levels[index].MonsterData[counter].X = x;
				levels[index].MonsterData[counter].Y = y;
				monsterLoc += 2;
				counter++;
			}

			skLevelDisplayControl1.SetMonsters(levels[index].MonsterData);

			// Load extra bombjack for 
			// Hacked level 17
			if (index == 16)
			{
				byte pos = romImage[128+14367];
				// Add bomack to level
				skLevelDisplayControl1.AddBombjack(pos & 0xF, pos >> 4);
			}

			// Hacked level 39
			if (index == 38)
			{
				byte pos = romImage[128+14612];
				// Add bomack to level
				skLevelDisplayControl1.AddBombjack(pos & 0xF, pos >> 4);
			}

			// Now write the level back out.
			for (int j = 0; j < 12; j++)
			{
				for (int i = 0; i < 16; i++)
				{
					byte b = skLevelDisplayControl1.ReadBlock(i, j+1);
					switch (b)
					{
							// These blocks might end up generating random holes.
							// so when writing the level back out, we change the block
							// to an iron block.
						case 0x02:
						case 0x06:
						case 0x60:
							b = 0x10;
							break;
							// Random iron block that is protected by a monster.
						case 0x86:
							b = 144;
							break;

					}
					hackImage[i+j*16+index*256] = b;
				}
			}

		}
		/// <summary>
		/// Returns the file offset of an 8 KB pattern page. It skips the 16-byte header and the PRG
		/// banks counted in header byte 4 (16 KB each, as in iNES). For example, with header byte 4
		/// = 2, page 1 is at 0x10 + 32768 + 8192 = 0xA010.
		/// </summary>
		private int getPPUOffset(int index)
		{
			int offset = 0x10;
			offset += romImage[4] * 16384;
			offset += index * 8192;
			return offset;
		}
		/// <summary>
		/// Builds one 16x16 metatile from four 8x8 tiles taken from the second pattern table
		/// (+0x1000) of the page. The tiles go top-left, top-right, bottom-left, bottom-right,
		/// drawn with a fixed four-color palette.
		/// </summary>
		private Bitmap getBackgroundTile(byte tile0, byte tile1, byte tile2, byte tile3, int ppuPage)
		{
			Bitmap b = new Bitmap(16, 16);
			// Grab background.
			int o = getPPUOffset(ppuPage) + 0x1000 + tile0 * 16;
			// tile 0
			Color[] c = new Color[4];
			c[0] = Color.Black;
			c[1] = Color.Maroon;
			c[2] = Color.Gray;
			c[3] = Color.White;
			// Each tile has 16 bytes: byte j is bit plane 0 of row j and byte j+8 is plane 1.
			// Shifting left by i and testing 0x80 reads pixel i from the left, and the two planes
			// add up to a palette index of 0-3.
			for (int j = 0; j < 8; j++)
				for (int i = 0; i < 8; i++)
				{
					int ndx = 0;
					if ((((romImage[o+j] << i) & 0x80) == 0x80))
						ndx += 1;
					if ((((romImage[o+8+j] << i) & 0x80) == 0x80))
						ndx += 2;
					b.SetPixel(i, j, c[ndx]);
				}
			// tile 1
			o = getPPUOffset(ppuPage) + 0x1000 + tile1 * 16;
			for (int j = 0; j < 8; j++)
				for (int i = 0; i < 8; i++)
				{
					int ndx = 0;
					if ((((romImage[o+j] << i) & 0x80) == 0x80))
						ndx += 1;
					if ((((romImage[o+8+j] << i) & 0x80) == 0x80))
						ndx += 2;
					b.SetPixel(i+8, j, c[ndx]);
				}
			// Grab background.
			o = getPPUOffset(ppuPage) + 0x1000 + tile2 * 16;
			for (int j = 0; j < 8; j++)
				for (int i = 0; i < 8; i++)
				{
					int ndx = 0;
					if ((((romImage[o+j] << i) & 0x80) == 0x80))
						ndx += 1;
					if ((((romImage[o+8+j] << i) & 0x80) == 0x80))
						ndx += 2;
					b.SetPixel(i, j+8, c[ndx]);
				}
			o = getPPUOffset(ppuPage) + 0x1000 + tile3 * 16;
			for (int j = 0; j < 8; j++)
				for (int i = 0; i < 8; i++)
				{
					int ndx = 0;
					if ((((romImage[o+j] << i) & 0x80) == 0x80))
						ndx += 1;
					if ((((romImage[o+8+j] << i) & 0x80) == 0x80))
						ndx += 2;
					b.SetPixel(i+8, j+8, c[ndx]);
				}
			return b;
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			loadLevel();
		}

		/// <summary>
		/// Shows the level chosen in the spinner, whose range of 1-53 keeps the index within 0-52.
		/// Graphics are reloaded from the ROM, so a theme change in the level takes effect here.
		/// </summary>
		private void loadLevel()
		{
			// Display current level.
			currentLevel = (int)numericUpDown1.Value - 1;
			// The display control gets its index, monsters and theme before GrabMapFromLevel and
			// the graphics load.
			skLevelDisplayControl1.currentLevel = currentLevel;
			skLevelDisplayControl1.ClearMonsters();
			skLevelDisplayControl1.SetMonsters(levels[currentLevel].MonsterData);
			skLevelDisplayControl1.Theme = levels[currentLevel].Theme;
			skLevelDisplayControl1.GrabMapFromLevel(levels[currentLevel]);
			skLevelDisplayControl1.LoadGraphicsFromRom(romImage);
			monsterList1.Sprites = skLevelDisplayControl1.Sprites;
			// The map palette uses the tiles just reloaded, so it matches the level's theme.
			mapEdit1.UseTiles(skLevelDisplayControl1.Tiles);
			skLevelDisplayControl1.Invalidate();
			updateControlsForLevel();
		}

		/// <summary>
		/// Serializes every level into modifiedRom, then writes the buffer. The apply step runs
		/// even when the dialog is cancelled, which only refreshes modifiedRom from levels.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			if (modifiedRom == null)
				return;
			// First apply data.
			applyMonstersToNewROM();
			// The four apply methods write disjoint bytes of each 256-byte slot and tables, so
			// their order does not change the bytes written.
			applyMirrorsToNewROM();
			applyMapsToNewROM();
			applySettingsToNewROM();

			SaveFileDialog saveDialog = new SaveFileDialog();
			DialogResult result = saveDialog.ShowDialog();
			if (result == DialogResult.Cancel)
				return;
			try
			{
				// FileMode.Create replaces an existing file; the whole 0x18010-byte buffer is
				// written.
				FileStream fs = new FileStream(saveDialog.FileName, FileMode.Create);
				BinaryWriter w = new BinaryWriter(fs);
				w.Write(modifiedRom);
				w.Close();
				Log("File succesfully saved.");
			}
			catch
			{
				Log("Couldn't save file!");
			}
		}

		/// <summary>
		/// Writes each level's monster list, header pointer indices and drop data into its 256-byte
		/// slot in the expanded layout.
		/// </summary>
		private void applyMonstersToNewROM()
		{
			for (int i = 0; i < 53; i++)
			{
				// Find pointer.
				int startPtr = 0xC0E0 + i * 256;
				// 0xC0E0 + i*256 is slot offset 0xD0, where both readers take the monster list
				// from.
				modifiedRom[startPtr] = levels[i].UnknownData[0];
				// Write data out.
				for (int j = 0; j < 13; j++)
				{
					if (levels[i].MonsterData[j].Enabled)
					{
						// Disabled entries are written as 0,0. Because a zero index byte ends the
						// list when it is read back, monsters after a disabled entry are not read
						// again.
						modifiedRom[startPtr+1+j*2] = levels[i].MonsterData[j].Index;
						modifiedRom[startPtr+2+j*2] = levels[i].MonsterData[j].Location;
					}
					else
					{
						modifiedRom[startPtr+1+j*2] = 0;
						modifiedRom[startPtr+2+j*2] = 0;
					}
				}
				// With all 13 pairs used, the list ends at offset 0x1A, so these two zeros at
				// 0x1B-0x1C always end the list.
				modifiedRom[startPtr+0x1B] = 0x00;
				modifiedRom[startPtr+0x1C] = 0x00;

				// Write level loading pointer out.
				startPtr = 0xC0D0 + i * 256;
				// Header bytes 0-3 become 0,1,0,1, selecting entries 0 and 1 of the schedule and
				// drop-monster pointer tables that the open patches set up.
				modifiedRom[startPtr] = 0x00;
				modifiedRom[startPtr+1] = 0x01;
				modifiedRom[startPtr+2] = 0x00;
				modifiedRom[startPtr+3] = 0x01;

				// Write drop schedules out.
				for (int j = 0; j < 8; j++)
				{
					// 0xC0D0 + 0x30 is slot offset 0xF0, the pixie location readLevelHacked reads.
					modifiedRom[startPtr+0x30+j] = levels[i].DropMonstersA[j];
					modifiedRom[startPtr+0x38+j] = levels[i].DropMonstersB[j];

					// The schedules go to the per-level 16-byte table at 0xF510, A then B.
					modifiedRom[0xF510+i * 16 + j] = levels[i].DropScheduleA[j];
					modifiedRom[0xF518+i * 16 + j] = levels[i].DropScheduleB[j];
				}
			}
		}

		/// <summary>
		/// Writes the two generator cells into header bytes 8 and 9, packed as x + y*16.
		/// </summary>
		private void applyMirrorsToNewROM()
		{
			for (int i = 0; i < 53; i++)
			{
				int ptr = 0xC0D0+i*256;
				// Byte 9 holds generator 1 and byte 8 generator 2, matching the order the readers
				// parse.
				modifiedRom[ptr+9] = (byte)((levels[i].Generator1X) + (levels[i].Generator1Y << 4));
				modifiedRom[ptr+8] = (byte)((levels[i].Generator2X) + (levels[i].Generator2Y << 4));
			}
		}

		/// <summary>
		/// Writes header flags, door, key, Dana start and the theme bits for every level.
		/// </summary>
		private void applySettingsToNewROM()
		{
			for (int i = 0; i < 53; i++)
			{
				int ptr = 0xC0D0+i*256;
				// Header byte 4: life decrease speed in the low nibble, bit 6 key covered, bit 7
				// key hidden.
				byte flags = (byte)(levels[i].UnknownData[1] & 0x3F);
				if (levels[i].KeyCovered)
					flags |= 0x40;
				if (levels[i].KeyHidden)
					flags |= 0x80;
				// For example, low bits 0x05 with the key hidden but not covered gives 0x85.
				modifiedRom[ptr+4] = flags;
				// A level without door and key stores zero for both, which reads back as Dorky off.
				if (levels[i].Dorky)
				{
					modifiedRom[ptr+5] = (byte)((levels[i].DoorX) + (levels[i].DoorY << 4));
					modifiedRom[ptr+6] = (byte)((levels[i].KeyX) + (levels[i].KeyY << 4));
				}
				else
				{
					modifiedRom[ptr+5] = 0;
					modifiedRom[ptr+6] = 0;
				}
				// Dana is always written; the position is packed as x + y*16, so (3,5) becomes
				// 0x53.
				modifiedRom[ptr+7] = (byte)((levels[i].DanaX) + (levels[i].DanaY << 4));
				// The theme goes into bits 2-3 of the tile stream's end byte, right after the header.
				modifiedRom[ptr+10] = (byte)((modifiedRom[ptr+10] & 0xF3) + (levels[i].Theme << 2));
			}
		}

		/// <summary>
		/// Copies each level grid into its slot. It removes the cage markers into the cage table
		/// and marks the generator cells.
		/// </summary>
		private void applyMapsToNewROM()
		{
			for (int i = 0; i < 53; i++)
			{
				byte cage = 0;

				// Write level data back into rom image.
				int loadStart = 0xC010 + i * 256;
				// Remove level features for player death pointers.
				foreach (Monster m in levels[i].MonsterData)
				{
					// Destroyable blocks (bit 7) under enabled monsters and under Dana's start are
					// replaced by 0x10 in the Level itself, so the change stays after saving.
					if (m.Enabled && ((levels[i].ReadBlock(m.X, m.Y) & 0x80) == 0x80))
						levels[i].WriteBlock(m.X, m.Y, 0x10);
				}
				if ((levels[i].ReadBlock(levels[i].DanaX, levels[i].DanaY) & 0x80) == 0x80)
						levels[i].WriteBlock(levels[i].DanaX, levels[i].DanaY, 0x10);
				// Writes rows 1-12 as 192 bytes, the same layout readLevelHacked reads.
				for (int j = 0; j < 12; j++)
				{
					for (int k = 0; k < 16; k++)
					{
						modifiedRom[loadStart+k+j*16] = levels[i].ReadBlock(k, j+1);
						// Any byte whose low 6 bits are 0x20 is a cage. It is stored as 0x10, or
						// as 0x90 when bit 7 is set, and its cell is kept for the cage table.
						if ((modifiedRom[loadStart+k+j*16] & 0x3F) == 0x20)
						{
							// Packed as x + row*16 with row = j+1; for example k=3, j=4 gives
							// 0x53. If several cages exist, the last one in row order wins; if
							// none exists, 0 is stored.
							cage = (byte)(k  + ((j + 1) << 4));
							byte tile = 0x10;
							// If destroyable
							if ((modifiedRom[loadStart+k+j*16] & 0x80) == 0x80)
							{
								tile = 0x90;
							}
							modifiedRom[loadStart+k+j*16] = tile;
						}
					}
				}

				byte[] levelsWithCages = { 9, 13, 17, 19, 21, 29, 46, 47 };
				for (int j = 0; j < 8; j++)
				{
					if (i == levelsWithCages[j]-1)
					{
						// Only the eight listed levels own an entry in the cage table at 0x3FD6.
						modifiedRom[0x3FD6+j] = cage;
					}
				}
				// A generator on a plain 0x10 cell is stored as tile 5. Generator1Y-1 converts the
				// level row to a stored row.
				if (levels[i].ReadBlock(levels[i].Generator1X, levels[i].Generator1Y) == 0x10)
				{
					modifiedRom[loadStart+levels[i].Generator1X+(levels[i].Generator1Y-1)*16] = 5;
				}
				if (levels[i].ReadBlock(levels[i].Generator2X, levels[i].Generator2Y) == 0x10)
				{
					modifiedRom[loadStart+levels[i].Generator2X+(levels[i].Generator2Y-1)*16] = 5;
				}
			}
		}

		/// <summary>
		/// Points every editing panel at the current level and pushes its values into them.
		/// </summary>
		private void updateControlsForLevel()
		{
			int counter = 0;
			// Counts enabled monsters from the start up to the first disabled one, and at most 15.
			for (int i = 0; i < 15; i++)
			{
				if (levels[currentLevel].MonsterData[i].Enabled == false)
					break;
				counter++;
			}
			skLevelDisplayControl1.Level = levels[currentLevel];
			monsterList1.Monsters = levels[currentLevel].MonsterData;
			monsterList1.SetNewMonsterCount(counter);
			mirrorEditMain1.Level = levels[currentLevel];
			mirrorEditMain1.SetTTL(levels[currentLevel].GetMonsterTTL());
			mirrorEditMain1.SetGeneratorA(levels[currentLevel].Generator1X, levels[currentLevel].Generator1Y, levels[currentLevel].Generator1Enabled);
			mirrorEditMain1.SetGeneratorB(levels[currentLevel].Generator2X, levels[currentLevel].Generator2Y, levels[currentLevel].Generator2Enabled);
			mirrorEditMain1.SetMonsters(skLevelDisplayControl1.Sprites);
			mirrorEditMain1.SetMonsterTicks(levels[currentLevel]);
			levelSettings1.Level = levels[currentLevel];
			levelSettings1.Update(this);
		}

		/// <summary>
		/// Starts a drag in modes 1-3 by setting grab, or paints one cell in mode 4.
		/// </summary>
		private void skLevelDisplayControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse position maps to a cell over 17 columns (-1 to 15) and 14 rows (0 to 13). For
			// example, with a width of 544, e.X = 40 gives 40*17/544 - 1 = 0, and with a height of
			// 448, e.Y = 100 gives 100*14/448 = 3.
			switch (editMode)
			{
				case 1:
					// Grab the monster closest, if we are on one.
					int x = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					Monster[] monsters = skLevelDisplayControl1.GetMonsters();
					if (monsters == null)
						return;
					// Only an enabled monster exactly on the clicked cell can be grabbed; it is
					// also selected in the monster list.
					grab = -1;
					for (int i = 0; i < monsters.Length; i++)
					{
						if (monsters[i].Enabled)
						{
							if ((monsters[i].X == x) && (monsters[i].Y == y))
							{
								monsterList1.SetMonster(i);
								grab = i;
								return;
							}
						}
					}
					break;
				case 2:
					// Grab the monster closest, if we are on one.
					int x2 = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y2 = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					grab = -1;
					Level level1 = skLevelDisplayControl1.Level;
					if (level1 == null)
						return;
					// If both generators share the clicked cell, generator 2 wins because it is
					// tested last.
					if (x2 == level1.Generator1X && y2 == level1.Generator1Y)
						grab = 0;
					if (x2 == level1.Generator2X && y2 == level1.Generator2Y)
					{
						grab = 1;
						return;
					}
					break;
				case 3:
					// Grab the monster closest, if we are on one.
					int x3 = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y3 = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					grab = -1;
					Level level2 = skLevelDisplayControl1.Level;
					if (level2 == null)
						return;
					// Checked in the order Dana, door, key; on a shared cell the later match wins,
					// so the key takes priority.
					if (x3 == level2.DanaX && y3 == level2.DanaY)
						grab = 0;
					if (x3 == level2.DoorX && y3 == level2.DoorY)
						grab = 1;
					if (x3 == level2.KeyX && y3 == level2.KeyY)
					{
						grab = 2;
						return;
					}
					break;
				case 4:
					int x4 = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y4 = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					Level level3 = skLevelDisplayControl1.Level;
					if (level3 == null)
						return;
					// The wall columns -1 and 15 and the wall rows 0 and 13 are never edited.
					if (x4 < 0)
						return;
					if (x4 > 14)
						return;
					if (y4 < 1)
						return;
					if (y4 > 12)
						return;
					// A cage tile goes through writeSeal. On a level without a cage, writeSeal
					// places nothing, so the click leaves the cell as it was.
					byte currentTile = mapEdit1.GetCurrentTile();
					// Sealed cage fix.
					if ((currentTile & 0x3F) == 0x20)
						writeSeal(x4, y4, currentTile);
					else
						level3.WriteBlock(x4, y4, currentTile);
					// Runs after every paint, so overwriting the cage with another tile makes
					// checkSeal place a new one.
					checkSeal();
					level3.MarkChange();
					break;
			}
		}

		/// <summary>
		/// On a cage level, moves the single cage to the clicked cell. It always writes 0x60,
		/// whatever cage variant was chosen.
		/// </summary>
		private void writeSeal(int newX, int newY, byte newValue)
		{
			byte[] levelsWithCages = { 9, 13, 17, 19, 21, 29, 46, 47 };
			foreach (byte index in levelsWithCages)
			{
				if (index == currentLevel+1)
				{
					levels[currentLevel].ClearSeals();
					levels[currentLevel].WriteBlock(newX, newY, 0x60);
				}
			}
		}

		/// <summary>
		/// On a cage level, makes sure one 0x60 cage exists in columns 0-14 and rows 1-12. If none
		/// exists, it turns the first 0x10 cell in row order into the cage, skipping the door and
		/// key (when Dorky) and both generators.
		/// </summary>
		private void checkSeal()
		{
			byte[] levelsWithCages = { 9, 13, 17, 19, 21, 29, 46, 47 };
			foreach (byte index in levelsWithCages)
			{
				if (index == currentLevel+1)
				{
					// Check to see if there are any other blocks available.
					for (int y = 1; y < 13; y++)
					{
						for (int x = 0; x < 15; x++)
						{
							// If we have another sealed cage, we stop checking.
							if (levels[currentLevel].ReadBlock(x, y) == 0x60)
								return;
						}
					}
					// Check iron blocks.
					for (int y = 1; y < 13; y++)
					{
						for (int x = 0; x < 15; x++)
						{
							// Only plain 0x10 cells are candidates; the first one that passes the
							// skips below ends the search.
							if (levels[currentLevel].ReadBlock(x, y) == 0x10)
							{
								if ((levels[currentLevel].Dorky) &&
									(((x == levels[currentLevel].DoorX) && (y == levels[currentLevel].DoorY)) ||
									((x == levels[currentLevel].KeyX) && (y == levels[currentLevel].KeyY))))
								{
								}
								else if ((x == levels[currentLevel].Generator1X) && (y == levels[currentLevel].Generator1Y))
								{
								}
								else if ((x == levels[currentLevel].Generator2X) && (y == levels[currentLevel].Generator2Y))
								{
								}
								else
								{
									levels[currentLevel].WriteBlock(x, y, 0x60);
									return;
								}
							}
						}
					}

					// Force space at 1,1 (cannot be an iron block)
					levels[currentLevel].WriteBlock(1, 1, 0x60);
				}
			}
		}

		/// <summary>
		/// Moves whatever the matching MouseDown grabbed, while grab is not -1.
		/// </summary>
		private void skLevelDisplayControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			switch (editMode)
			{
				case 1:
					if (grab == -1)
						return;
					// Grab the monster closest, if we are on one.
					int x = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					Monster[] monsters = skLevelDisplayControl1.GetMonsters();
					if (monsters == null)
						return;
					// Monster moves are not clamped, so a monster can land on a wall row or
					// column.
					monsters[grab].X = x;
					monsters[grab].Y = y;
					break;
				case 2:
					if (grab == -1)
						return;
					// Grab the monster closest, if we are on one.
					int x2 = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y2 = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					// Clamps to the editable area: x 0-14 and y 1-12.
					if (x2 < 0)
						x2 = 0;
					if (x2 > 14)
						x2 = 14;
					if (y2 < 1)
						y2 = 1;
					if (y2 >= 13)
						y2 = 12;
					// The level is changed only when the cell actually changes; each change
					// rebuilds the display map and refreshes the panels.
					if (grab == 0)
					{
						if ((skLevelDisplayControl1.Level.Generator1X == x2) && (skLevelDisplayControl1.Level.Generator1Y == y2))
							return;
						skLevelDisplayControl1.Level.Generator1X = x2;
						skLevelDisplayControl1.Level.Generator1Y = y2;
						skLevelDisplayControl1.GrabMapFromLevel(skLevelDisplayControl1.Level);
						skLevelDisplayControl1.Invalidate();
						updateControlsForLevel();
						return;
					}
					if ((skLevelDisplayControl1.Level.Generator2X == x2) && (skLevelDisplayControl1.Level.Generator2Y == y2))
						return;
					skLevelDisplayControl1.Level.Generator2X = x2;
					skLevelDisplayControl1.Level.Generator2Y = y2;
					skLevelDisplayControl1.GrabMapFromLevel(skLevelDisplayControl1.Level);
					skLevelDisplayControl1.Invalidate();
					updateControlsForLevel();
					break;
				case 3:
					if (grab == -1)
						return;
					// Grab the monster closest, if we are on one.
					int x3 = e.X * 17 / skLevelDisplayControl1.ClientRectangle.Width - 1;
					int y3 = e.Y * 14 / skLevelDisplayControl1.ClientRectangle.Height;
					if (x3 < 0)
						x3 = 0;
					if (x3 > 14)
						x3 = 14;
					if (y3 < 1)
						y3 = 1;
					if (y3 >= 13)
						y3 = 12;
					if (grab == 0)
					{
						levels[currentLevel].DanaX = x3;
						levels[currentLevel].DanaY = y3;
						skLevelDisplayControl1.WriteDana(x3, y3);
						levels[currentLevel].MarkChange();
						skLevelDisplayControl1.Invalidate();
					}
					// The door and key move only on levels that have them (Dorky); Dana can always
					// be moved.
					if (grab == 1 && levels[currentLevel].Dorky)
					{
						levels[currentLevel].DoorX = x3;
						levels[currentLevel].DoorY = y3;
						levels[currentLevel].MarkChange();
						skLevelDisplayControl1.Invalidate();
					}
					if (grab == 2 && levels[currentLevel].Dorky)
					{
						levels[currentLevel].KeyX = x3;
						levels[currentLevel].KeyY = y3;
						levels[currentLevel].MarkChange();
						skLevelDisplayControl1.Invalidate();
					}
					break;
			}
		}

		/// <summary>
		/// Ends any drag, in every mode.
		/// </summary>
		private void skLevelDisplayControl1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			grab = -1;
		}

		/// <summary>
		/// Each panel button shows one panel at the top of the scroll panel, hides the others, and
		/// sets the matching editMode.
		/// </summary>
		private void buttonMonsters_Click(object sender, System.EventArgs e)
		{
			// Display panel.
			monsterList1.Visible = true;
			mirrorEditMain1.Visible = false;
			levelSettings1.Visible = false;
			mapEdit1.Visible = false;
			monsterList1.Location = new Point(8, 8);
			editMode = 1;
		}

		private void buttonMirrors_Click(object sender, System.EventArgs e)
		{
			// Display panel.
			mirrorEditMain1.Visible = true;
			monsterList1.Visible = false;
			levelSettings1.Visible = false;
			mapEdit1.Visible = false;
			mirrorEditMain1.Location = new Point(8, 8);
			editMode = 2;
		}

		private void buttonOptions_Click(object sender, System.EventArgs e)
		{
			// Display panel.
			mirrorEditMain1.Visible = false;
			monsterList1.Visible = false;
			levelSettings1.Visible = true;
			mapEdit1.Visible = false;
			levelSettings1.Location = new Point(8, 8);
			editMode = 3;
		}

		/// <summary>
		/// The timer's SynchronizingObject runs this on the form's thread. It reloads the level
		/// after its theme is changed in another panel, so the graphics match the theme.
		/// </summary>
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (levels[currentLevel].Theme != skLevelDisplayControl1.Theme)
				loadLevel();
		}

		private void buttonMap_Click(object sender, System.EventArgs e)
		{
			// Display panel.
			mirrorEditMain1.Visible = false;
			monsterList1.Visible = false;
			levelSettings1.Visible = false;
			mapEdit1.Visible = true;
			mapEdit1.Location = new Point(8, 8);
			editMode = 4;
		}

		private void buttonGameOptions_Click(object sender, System.EventArgs e)
		{
		}
	}
}
