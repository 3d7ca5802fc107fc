/*
 * Edits a level's monster time to live and, for two mirrors, the position, the enabled flag and
 * eight slots of drop schedule and drop monster. The caller fills the controls through SetTTL,
 * SetGeneratorA, SetGeneratorB and SetMonsterTicks, supplies sprites through SetMonsters, and
 * assigns Level. From then on each change handler writes its control's value into that level, and
 * every handler returns at once while Level is null. Each slot's schedule box, monster box and
 * picture share one index in the arrays built by the constructor. The shared handlers recover that
 * index from the sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SKEdit {
	/// <summary>
	/// Mirrors panel: the monster time to live, and for each of the two mirrors its position and
	/// the eight drop schedule values and drop monsters that go with it. Mirror A is generator 1,
	/// mirror B generator 2. Edits are written straight into the level.
	/// </summary>
	public class MirrorEditMain : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownTTL;
		private System.Windows.Forms.GroupBox groupBoxMirrorA;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownMirrorAX;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownMirrorAY;
		private System.Windows.Forms.CheckBox checkBoxMirrorA;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA0;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA0;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA0;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA1;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA1;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA1;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA2;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA2;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA2;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA3;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA3;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA3;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA4;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA4;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA4;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA5;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA5;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA5;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA6;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA6;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA6;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleA7;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterA7;
		private System.Windows.Forms.PictureBox pictureBoxMonsterA7;
		private System.Windows.Forms.GroupBox groupBoxMirrorB;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDownMirrorBX;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numericUpDownMirrorBY;
		private System.Windows.Forms.CheckBox checkBoxMirrorB;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB0;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB0;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB0;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB1;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB1;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB1;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB2;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB2;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB2;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB3;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB3;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB3;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB4;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB4;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB4;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB5;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB5;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB5;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB6;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB6;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB6;
		private System.Windows.Forms.NumericUpDown numericUpDownScheduleB7;
		private System.Windows.Forms.NumericUpDown numericUpDownMonsterB7;
		private System.Windows.Forms.PictureBox pictureBoxMonsterB7;
		/// <summary>
		/// Parallel arrays: entry i of scheduleA, monstersA and picturesA is slot i of mirror A,
		/// and the B arrays match the same way; the shared ValueChanged handlers find i by looking
		/// the sender up here.
		/// </summary>
		private System.Windows.Forms.NumericUpDown[] scheduleA;
		private System.Windows.Forms.NumericUpDown[] scheduleB;
		private System.Windows.Forms.NumericUpDown[] monstersA;
		private System.Windows.Forms.NumericUpDown[] monstersB;
		private System.Windows.Forms.PictureBox[] picturesA;
		private System.Windows.Forms.PictureBox[] picturesB;
		/// <summary>
		/// Sprite images indexed by monster code; null until SetMonsters runs, and while null
		/// showMonster clears every picture.
		/// </summary>
		private System.Drawing.Bitmap[] sprites;
		/// <summary>
		/// Target of every edit; while null the handlers skip storing, so the controls show values
		/// that reach no level.
		/// </summary>
		private Level level;

		public Level Level {
			get {
				return level;
			}
			set {
				level = value;
			}
		}

		private System.ComponentModel.Container components = null;

		public MirrorEditMain() {
			InitializeComponent();
			// The arrays must be built after InitializeComponent, because the designer fields hold
			// null until it has created the controls.
			scheduleA = new System.Windows.Forms.NumericUpDown[] { numericUpDownScheduleA0, numericUpDownScheduleA1, numericUpDownScheduleA2, numericUpDownScheduleA3, numericUpDownScheduleA4, numericUpDownScheduleA5, numericUpDownScheduleA6, numericUpDownScheduleA7 };
			scheduleB = new System.Windows.Forms.NumericUpDown[] { numericUpDownScheduleB0, numericUpDownScheduleB1, numericUpDownScheduleB2, numericUpDownScheduleB3, numericUpDownScheduleB4, numericUpDownScheduleB5, numericUpDownScheduleB6, numericUpDownScheduleB7 };
			monstersA = new System.Windows.Forms.NumericUpDown[] { numericUpDownMonsterA0, numericUpDownMonsterA1, numericUpDownMonsterA2, numericUpDownMonsterA3, numericUpDownMonsterA4, numericUpDownMonsterA5, numericUpDownMonsterA6, numericUpDownMonsterA7 };
			monstersB = new System.Windows.Forms.NumericUpDown[] { numericUpDownMonsterB0, numericUpDownMonsterB1, numericUpDownMonsterB2, numericUpDownMonsterB3, numericUpDownMonsterB4, numericUpDownMonsterB5, numericUpDownMonsterB6, numericUpDownMonsterB7 };
			picturesA = new System.Windows.Forms.PictureBox[] { pictureBoxMonsterA0, pictureBoxMonsterA1, pictureBoxMonsterA2, pictureBoxMonsterA3, pictureBoxMonsterA4, pictureBoxMonsterA5, pictureBoxMonsterA6, pictureBoxMonsterA7 };
			picturesB = new System.Windows.Forms.PictureBox[] { pictureBoxMonsterB0, pictureBoxMonsterB1, pictureBoxMonsterB2, pictureBoxMonsterB3, pictureBoxMonsterB4, pictureBoxMonsterB5, pictureBoxMonsterB6, pictureBoxMonsterB7 };
		}

		/// <summary>
		/// The TTL box allows 0 to 255, and assigning Value outside that range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void SetTTL(int ttl) {
			numericUpDownTTL.Value = ttl;
		}

		/// <summary>
		/// Assigning Value raises ValueChanged when the value differs, and the handler then writes
		/// it into whatever level Level holds, with a MarkChange call for X and Y. The box ranges
		/// require x in 0..14 and y in 1..12, or Value throws.
		/// </summary>
		public void SetGeneratorA(int x, int y, bool enabled) {
			numericUpDownMirrorAX.Value = x;
			numericUpDownMirrorAY.Value = y;
			checkBoxMirrorA.Checked = enabled;
		}

		public void SetGeneratorB(int x, int y, bool enabled) {
			numericUpDownMirrorBX.Value = x;
			numericUpDownMirrorBY.Value = y;
			checkBoxMirrorB.Checked = enabled;
		}

		/// <summary>
		/// After storing the array, all sixteen pictures are redrawn from the monster codes the
		/// boxes already hold.
		/// </summary>
		public void SetMonsters(System.Drawing.Bitmap[] newSprites) {
			sprites = newSprites;
			for (int i = 0; i < 8; i++) {
				showMonster(picturesA[i], monstersA[i]);
				showMonster(picturesB[i], monstersB[i]);
			}
		}

		/// <summary>
		/// Shows the level's drop schedules and drop monsters. Each box writes only its own entry
		/// back, so boxes still holding the previous level's values do not leak into this one.
		/// </summary>
		public void SetMonsterTicks(Level tickLevel) {
			// Values are read from tickLevel, but the change handlers write them into the level
			// held by Level, not into tickLevel.
			for (int i = 0; i < 8; i++) {
				scheduleA[i].Value = tickLevel.DropScheduleA[i];
				scheduleB[i].Value = tickLevel.DropScheduleB[i];
				monstersA[i].Value = tickLevel.DropMonstersA[i];
				monstersB[i].Value = tickLevel.DropMonstersB[i];
			}
		}

		/// <summary>
		/// Sprites are indexed by monster code; as in MonsterEdit, codes 0 to 2 show no picture.
		/// </summary>
		void showMonster(System.Windows.Forms.PictureBox pictureBox, System.Windows.Forms.NumericUpDown monster) {
			// Codes 0, 1 and 2 and a missing sprite array all clear the picture. Any other code
			// indexes sprites directly, so a box showing hex 1A selects sprites[26], and the array
			// must reach every code the box allows, up to 255.
			if (sprites == null || monster.Value <= 2) {
				pictureBox.Image = null;
			} else {
				pictureBox.Image = sprites[(int)monster.Value];
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Sets the ranges the rest of the class relies on: TTL 0..255, mirror X 0..14, mirror Y
		/// 1..12 starting at 1, schedules 0..255 in decimal and monster codes 0..255 in
		/// hexadecimal. All sixteen schedule boxes share one ValueChanged handler, and all sixteen
		/// monster boxes share another.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownTTL = new System.Windows.Forms.NumericUpDown();
			this.groupBoxMirrorA = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownMirrorAX = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownMirrorAY = new System.Windows.Forms.NumericUpDown();
			this.checkBoxMirrorA = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDownScheduleA0 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA0 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA0 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA1 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA1 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA2 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA2 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA3 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA3 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA4 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA4 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA5 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA5 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA6 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA6 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA6 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleA7 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterA7 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterA7 = new System.Windows.Forms.PictureBox();
			this.groupBoxMirrorB = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownMirrorBX = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDownMirrorBY = new System.Windows.Forms.NumericUpDown();
			this.checkBoxMirrorB = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownScheduleB0 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB0 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB0 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB1 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB1 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB2 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB2 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB3 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB3 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB4 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB4 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB5 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB5 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB6 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB6 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB6 = new System.Windows.Forms.PictureBox();
			this.numericUpDownScheduleB7 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMonsterB7 = new System.Windows.Forms.NumericUpDown();
			this.pictureBoxMonsterB7 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTTL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorAX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorAY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorBX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorBY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB7)).BeginInit();
			this.groupBoxMirrorA.SuspendLayout();
			this.groupBoxMirrorB.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Monster time to live";
			// 
			// numericUpDownTTL
			// 
			this.numericUpDownTTL.Location = new System.Drawing.Point(136, 8);
			this.numericUpDownTTL.Maximum = new System.Decimal(new int[] {
																			 255,
																			 0,
																			 0,
																			 0});
			this.numericUpDownTTL.Name = "numericUpDownTTL";
			this.numericUpDownTTL.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownTTL.TabIndex = 1;
			this.numericUpDownTTL.ValueChanged += new System.EventHandler(this.numericUpDownTTL_ValueChanged);
			// 
			// groupBoxMirrorA
			// 
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA7);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA7);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA7);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA6);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA6);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA6);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA5);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA5);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA5);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA4);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA4);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA4);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA3);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA3);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA3);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA2);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA2);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA2);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA1);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA1);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA1);
			this.groupBoxMirrorA.Controls.Add(this.pictureBoxMonsterA0);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMonsterA0);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownScheduleA0);
			this.groupBoxMirrorA.Controls.Add(this.label5);
			this.groupBoxMirrorA.Controls.Add(this.label4);
			this.groupBoxMirrorA.Controls.Add(this.checkBoxMirrorA);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMirrorAY);
			this.groupBoxMirrorA.Controls.Add(this.label3);
			this.groupBoxMirrorA.Controls.Add(this.numericUpDownMirrorAX);
			this.groupBoxMirrorA.Controls.Add(this.label2);
			this.groupBoxMirrorA.Location = new System.Drawing.Point(8, 40);
			this.groupBoxMirrorA.Name = "groupBoxMirrorA";
			this.groupBoxMirrorA.Size = new System.Drawing.Size(296, 504);
			this.groupBoxMirrorA.TabIndex = 2;
			this.groupBoxMirrorA.TabStop = false;
			this.groupBoxMirrorA.Text = "Mirror A";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "X";
			// 
			// numericUpDownMirrorAX
			// 
			this.numericUpDownMirrorAX.Location = new System.Drawing.Point(32, 24);
			this.numericUpDownMirrorAX.Maximum = new System.Decimal(new int[] {
																				  14,
																				  0,
																				  0,
																				  0});
			this.numericUpDownMirrorAX.Name = "numericUpDownMirrorAX";
			this.numericUpDownMirrorAX.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownMirrorAX.TabIndex = 1;
			this.numericUpDownMirrorAX.ValueChanged += new System.EventHandler(this.numericUpDownMirrorAX_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(96, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Y";
			// 
			// numericUpDownMirrorAY
			// 
			this.numericUpDownMirrorAY.Location = new System.Drawing.Point(120, 24);
			this.numericUpDownMirrorAY.Maximum = new System.Decimal(new int[] {
																				  12,
																				  0,
																				  0,
																				  0});
			this.numericUpDownMirrorAY.Minimum = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  0});
			this.numericUpDownMirrorAY.Name = "numericUpDownMirrorAY";
			this.numericUpDownMirrorAY.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownMirrorAY.TabIndex = 3;
			this.numericUpDownMirrorAY.Value = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownMirrorAY.ValueChanged += new System.EventHandler(this.numericUpDownMirrorAY_ValueChanged);
			// 
			// checkBoxMirrorA
			// 
			this.checkBoxMirrorA.Location = new System.Drawing.Point(192, 24);
			this.checkBoxMirrorA.Name = "checkBoxMirrorA";
			this.checkBoxMirrorA.Size = new System.Drawing.Size(88, 24);
			this.checkBoxMirrorA.TabIndex = 4;
			this.checkBoxMirrorA.Text = "Enabled";
			this.checkBoxMirrorA.CheckedChanged += new System.EventHandler(this.checkBoxMirrorA_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(64, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Schedule";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(136, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Monster";
			// 
			// numericUpDownScheduleA0
			// 
			this.numericUpDownScheduleA0.Location = new System.Drawing.Point(64, 88);
			this.numericUpDownScheduleA0.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA0.Name = "numericUpDownScheduleA0";
			this.numericUpDownScheduleA0.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA0.TabIndex = 7;
			this.numericUpDownScheduleA0.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA0
			// 
			this.numericUpDownMonsterA0.Hexadecimal = true;
			this.numericUpDownMonsterA0.Location = new System.Drawing.Point(136, 88);
			this.numericUpDownMonsterA0.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA0.Name = "numericUpDownMonsterA0";
			this.numericUpDownMonsterA0.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA0.TabIndex = 8;
			this.numericUpDownMonsterA0.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA0
			// 
			this.pictureBoxMonsterA0.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA0.Location = new System.Drawing.Point(216, 80);
			this.pictureBoxMonsterA0.Name = "pictureBoxMonsterA0";
			this.pictureBoxMonsterA0.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA0.TabIndex = 9;
			this.pictureBoxMonsterA0.TabStop = false;
			// 
			// numericUpDownScheduleA1
			// 
			this.numericUpDownScheduleA1.Location = new System.Drawing.Point(64, 140);
			this.numericUpDownScheduleA1.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA1.Name = "numericUpDownScheduleA1";
			this.numericUpDownScheduleA1.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA1.TabIndex = 10;
			this.numericUpDownScheduleA1.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA1
			// 
			this.numericUpDownMonsterA1.Hexadecimal = true;
			this.numericUpDownMonsterA1.Location = new System.Drawing.Point(136, 140);
			this.numericUpDownMonsterA1.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA1.Name = "numericUpDownMonsterA1";
			this.numericUpDownMonsterA1.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA1.TabIndex = 11;
			this.numericUpDownMonsterA1.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA1
			// 
			this.pictureBoxMonsterA1.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA1.Location = new System.Drawing.Point(216, 132);
			this.pictureBoxMonsterA1.Name = "pictureBoxMonsterA1";
			this.pictureBoxMonsterA1.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA1.TabIndex = 12;
			this.pictureBoxMonsterA1.TabStop = false;
			// 
			// numericUpDownScheduleA2
			// 
			this.numericUpDownScheduleA2.Location = new System.Drawing.Point(64, 192);
			this.numericUpDownScheduleA2.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA2.Name = "numericUpDownScheduleA2";
			this.numericUpDownScheduleA2.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA2.TabIndex = 13;
			this.numericUpDownScheduleA2.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA2
			// 
			this.numericUpDownMonsterA2.Hexadecimal = true;
			this.numericUpDownMonsterA2.Location = new System.Drawing.Point(136, 192);
			this.numericUpDownMonsterA2.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA2.Name = "numericUpDownMonsterA2";
			this.numericUpDownMonsterA2.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA2.TabIndex = 14;
			this.numericUpDownMonsterA2.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA2
			// 
			this.pictureBoxMonsterA2.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA2.Location = new System.Drawing.Point(216, 184);
			this.pictureBoxMonsterA2.Name = "pictureBoxMonsterA2";
			this.pictureBoxMonsterA2.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA2.TabIndex = 15;
			this.pictureBoxMonsterA2.TabStop = false;
			// 
			// numericUpDownScheduleA3
			// 
			this.numericUpDownScheduleA3.Location = new System.Drawing.Point(64, 244);
			this.numericUpDownScheduleA3.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA3.Name = "numericUpDownScheduleA3";
			this.numericUpDownScheduleA3.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA3.TabIndex = 16;
			this.numericUpDownScheduleA3.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA3
			// 
			this.numericUpDownMonsterA3.Hexadecimal = true;
			this.numericUpDownMonsterA3.Location = new System.Drawing.Point(136, 244);
			this.numericUpDownMonsterA3.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA3.Name = "numericUpDownMonsterA3";
			this.numericUpDownMonsterA3.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA3.TabIndex = 17;
			this.numericUpDownMonsterA3.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA3
			// 
			this.pictureBoxMonsterA3.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA3.Location = new System.Drawing.Point(216, 236);
			this.pictureBoxMonsterA3.Name = "pictureBoxMonsterA3";
			this.pictureBoxMonsterA3.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA3.TabIndex = 18;
			this.pictureBoxMonsterA3.TabStop = false;
			// 
			// numericUpDownScheduleA4
			// 
			this.numericUpDownScheduleA4.Location = new System.Drawing.Point(64, 296);
			this.numericUpDownScheduleA4.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA4.Name = "numericUpDownScheduleA4";
			this.numericUpDownScheduleA4.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA4.TabIndex = 19;
			this.numericUpDownScheduleA4.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA4
			// 
			this.numericUpDownMonsterA4.Hexadecimal = true;
			this.numericUpDownMonsterA4.Location = new System.Drawing.Point(136, 296);
			this.numericUpDownMonsterA4.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA4.Name = "numericUpDownMonsterA4";
			this.numericUpDownMonsterA4.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA4.TabIndex = 20;
			this.numericUpDownMonsterA4.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA4
			// 
			this.pictureBoxMonsterA4.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA4.Location = new System.Drawing.Point(216, 288);
			this.pictureBoxMonsterA4.Name = "pictureBoxMonsterA4";
			this.pictureBoxMonsterA4.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA4.TabIndex = 21;
			this.pictureBoxMonsterA4.TabStop = false;
			// 
			// numericUpDownScheduleA5
			// 
			this.numericUpDownScheduleA5.Location = new System.Drawing.Point(64, 348);
			this.numericUpDownScheduleA5.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA5.Name = "numericUpDownScheduleA5";
			this.numericUpDownScheduleA5.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA5.TabIndex = 22;
			this.numericUpDownScheduleA5.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA5
			// 
			this.numericUpDownMonsterA5.Hexadecimal = true;
			this.numericUpDownMonsterA5.Location = new System.Drawing.Point(136, 348);
			this.numericUpDownMonsterA5.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA5.Name = "numericUpDownMonsterA5";
			this.numericUpDownMonsterA5.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA5.TabIndex = 23;
			this.numericUpDownMonsterA5.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA5
			// 
			this.pictureBoxMonsterA5.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA5.Location = new System.Drawing.Point(216, 340);
			this.pictureBoxMonsterA5.Name = "pictureBoxMonsterA5";
			this.pictureBoxMonsterA5.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA5.TabIndex = 24;
			this.pictureBoxMonsterA5.TabStop = false;
			// 
			// numericUpDownScheduleA6
			// 
			this.numericUpDownScheduleA6.Location = new System.Drawing.Point(64, 400);
			this.numericUpDownScheduleA6.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA6.Name = "numericUpDownScheduleA6";
			this.numericUpDownScheduleA6.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA6.TabIndex = 25;
			this.numericUpDownScheduleA6.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA6
			// 
			this.numericUpDownMonsterA6.Hexadecimal = true;
			this.numericUpDownMonsterA6.Location = new System.Drawing.Point(136, 400);
			this.numericUpDownMonsterA6.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA6.Name = "numericUpDownMonsterA6";
			this.numericUpDownMonsterA6.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA6.TabIndex = 26;
			this.numericUpDownMonsterA6.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA6
			// 
			this.pictureBoxMonsterA6.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA6.Location = new System.Drawing.Point(216, 392);
			this.pictureBoxMonsterA6.Name = "pictureBoxMonsterA6";
			this.pictureBoxMonsterA6.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA6.TabIndex = 27;
			this.pictureBoxMonsterA6.TabStop = false;
			// 
			// numericUpDownScheduleA7
			// 
			this.numericUpDownScheduleA7.Location = new System.Drawing.Point(64, 452);
			this.numericUpDownScheduleA7.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleA7.Name = "numericUpDownScheduleA7";
			this.numericUpDownScheduleA7.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleA7.TabIndex = 28;
			this.numericUpDownScheduleA7.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterA7
			// 
			this.numericUpDownMonsterA7.Hexadecimal = true;
			this.numericUpDownMonsterA7.Location = new System.Drawing.Point(136, 452);
			this.numericUpDownMonsterA7.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterA7.Name = "numericUpDownMonsterA7";
			this.numericUpDownMonsterA7.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterA7.TabIndex = 29;
			this.numericUpDownMonsterA7.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterA7
			// 
			this.pictureBoxMonsterA7.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterA7.Location = new System.Drawing.Point(216, 444);
			this.pictureBoxMonsterA7.Name = "pictureBoxMonsterA7";
			this.pictureBoxMonsterA7.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterA7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterA7.TabIndex = 30;
			this.pictureBoxMonsterA7.TabStop = false;
			// 
			// groupBoxMirrorB
			// 
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB7);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB7);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB7);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB6);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB6);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB6);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB5);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB5);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB5);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB4);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB4);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB4);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB3);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB3);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB3);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB2);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB2);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB2);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB1);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB1);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB1);
			this.groupBoxMirrorB.Controls.Add(this.pictureBoxMonsterB0);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMonsterB0);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownScheduleB0);
			this.groupBoxMirrorB.Controls.Add(this.label9);
			this.groupBoxMirrorB.Controls.Add(this.label8);
			this.groupBoxMirrorB.Controls.Add(this.checkBoxMirrorB);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMirrorBY);
			this.groupBoxMirrorB.Controls.Add(this.label7);
			this.groupBoxMirrorB.Controls.Add(this.numericUpDownMirrorBX);
			this.groupBoxMirrorB.Controls.Add(this.label6);
			this.groupBoxMirrorB.Location = new System.Drawing.Point(320, 40);
			this.groupBoxMirrorB.Name = "groupBoxMirrorB";
			this.groupBoxMirrorB.Size = new System.Drawing.Size(296, 504);
			this.groupBoxMirrorB.TabIndex = 3;
			this.groupBoxMirrorB.TabStop = false;
			this.groupBoxMirrorB.Text = "Mirror B";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 23);
			this.label6.TabIndex = 0;
			this.label6.Text = "X";
			// 
			// numericUpDownMirrorBX
			// 
			this.numericUpDownMirrorBX.Location = new System.Drawing.Point(32, 24);
			this.numericUpDownMirrorBX.Maximum = new System.Decimal(new int[] {
																				  14,
																				  0,
																				  0,
																				  0});
			this.numericUpDownMirrorBX.Name = "numericUpDownMirrorBX";
			this.numericUpDownMirrorBX.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownMirrorBX.TabIndex = 1;
			this.numericUpDownMirrorBX.ValueChanged += new System.EventHandler(this.numericUpDownMirrorBX_ValueChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(96, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 23);
			this.label7.TabIndex = 2;
			this.label7.Text = "Y";
			// 
			// numericUpDownMirrorBY
			// 
			this.numericUpDownMirrorBY.Location = new System.Drawing.Point(120, 24);
			this.numericUpDownMirrorBY.Maximum = new System.Decimal(new int[] {
																				  12,
																				  0,
																				  0,
																				  0});
			this.numericUpDownMirrorBY.Minimum = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  0});
			this.numericUpDownMirrorBY.Name = "numericUpDownMirrorBY";
			this.numericUpDownMirrorBY.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownMirrorBY.TabIndex = 3;
			this.numericUpDownMirrorBY.Value = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownMirrorBY.ValueChanged += new System.EventHandler(this.numericUpDownMirrorBY_ValueChanged);
			// 
			// checkBoxMirrorB
			// 
			this.checkBoxMirrorB.Location = new System.Drawing.Point(192, 24);
			this.checkBoxMirrorB.Name = "checkBoxMirrorB";
			this.checkBoxMirrorB.Size = new System.Drawing.Size(88, 24);
			this.checkBoxMirrorB.TabIndex = 4;
			this.checkBoxMirrorB.Text = "Enabled";
			this.checkBoxMirrorB.CheckedChanged += new System.EventHandler(this.checkBoxMirrorB_CheckedChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(64, 56);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 5;
			this.label8.Text = "Schedule";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(136, 56);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "Monster";
			// 
			// numericUpDownScheduleB0
			// 
			this.numericUpDownScheduleB0.Location = new System.Drawing.Point(64, 88);
			this.numericUpDownScheduleB0.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB0.Name = "numericUpDownScheduleB0";
			this.numericUpDownScheduleB0.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB0.TabIndex = 7;
			this.numericUpDownScheduleB0.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB0
			// 
			this.numericUpDownMonsterB0.Hexadecimal = true;
			this.numericUpDownMonsterB0.Location = new System.Drawing.Point(136, 88);
			this.numericUpDownMonsterB0.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB0.Name = "numericUpDownMonsterB0";
			this.numericUpDownMonsterB0.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB0.TabIndex = 8;
			this.numericUpDownMonsterB0.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB0
			// 
			this.pictureBoxMonsterB0.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB0.Location = new System.Drawing.Point(216, 80);
			this.pictureBoxMonsterB0.Name = "pictureBoxMonsterB0";
			this.pictureBoxMonsterB0.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB0.TabIndex = 9;
			this.pictureBoxMonsterB0.TabStop = false;
			// 
			// numericUpDownScheduleB1
			// 
			this.numericUpDownScheduleB1.Location = new System.Drawing.Point(64, 140);
			this.numericUpDownScheduleB1.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB1.Name = "numericUpDownScheduleB1";
			this.numericUpDownScheduleB1.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB1.TabIndex = 10;
			this.numericUpDownScheduleB1.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB1
			// 
			this.numericUpDownMonsterB1.Hexadecimal = true;
			this.numericUpDownMonsterB1.Location = new System.Drawing.Point(136, 140);
			this.numericUpDownMonsterB1.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB1.Name = "numericUpDownMonsterB1";
			this.numericUpDownMonsterB1.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB1.TabIndex = 11;
			this.numericUpDownMonsterB1.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB1
			// 
			this.pictureBoxMonsterB1.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB1.Location = new System.Drawing.Point(216, 132);
			this.pictureBoxMonsterB1.Name = "pictureBoxMonsterB1";
			this.pictureBoxMonsterB1.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB1.TabIndex = 12;
			this.pictureBoxMonsterB1.TabStop = false;
			// 
			// numericUpDownScheduleB2
			// 
			this.numericUpDownScheduleB2.Location = new System.Drawing.Point(64, 192);
			this.numericUpDownScheduleB2.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB2.Name = "numericUpDownScheduleB2";
			this.numericUpDownScheduleB2.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB2.TabIndex = 13;
			this.numericUpDownScheduleB2.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB2
			// 
			this.numericUpDownMonsterB2.Hexadecimal = true;
			this.numericUpDownMonsterB2.Location = new System.Drawing.Point(136, 192);
			this.numericUpDownMonsterB2.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB2.Name = "numericUpDownMonsterB2";
			this.numericUpDownMonsterB2.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB2.TabIndex = 14;
			this.numericUpDownMonsterB2.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB2
			// 
			this.pictureBoxMonsterB2.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB2.Location = new System.Drawing.Point(216, 184);
			this.pictureBoxMonsterB2.Name = "pictureBoxMonsterB2";
			this.pictureBoxMonsterB2.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB2.TabIndex = 15;
			this.pictureBoxMonsterB2.TabStop = false;
			// 
			// numericUpDownScheduleB3
			// 
			this.numericUpDownScheduleB3.Location = new System.Drawing.Point(64, 244);
			this.numericUpDownScheduleB3.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB3.Name = "numericUpDownScheduleB3";
			this.numericUpDownScheduleB3.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB3.TabIndex = 16;
			this.numericUpDownScheduleB3.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB3
			// 
			this.numericUpDownMonsterB3.Hexadecimal = true;
			this.numericUpDownMonsterB3.Location = new System.Drawing.Point(136, 244);
			this.numericUpDownMonsterB3.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB3.Name = "numericUpDownMonsterB3";
			this.numericUpDownMonsterB3.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB3.TabIndex = 17;
			this.numericUpDownMonsterB3.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB3
			// 
			this.pictureBoxMonsterB3.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB3.Location = new System.Drawing.Point(216, 236);
			this.pictureBoxMonsterB3.Name = "pictureBoxMonsterB3";
			this.pictureBoxMonsterB3.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB3.TabIndex = 18;
			this.pictureBoxMonsterB3.TabStop = false;
			// 
			// numericUpDownScheduleB4
			// 
			this.numericUpDownScheduleB4.Location = new System.Drawing.Point(64, 296);
			this.numericUpDownScheduleB4.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB4.Name = "numericUpDownScheduleB4";
			this.numericUpDownScheduleB4.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB4.TabIndex = 19;
			this.numericUpDownScheduleB4.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB4
			// 
			this.numericUpDownMonsterB4.Hexadecimal = true;
			this.numericUpDownMonsterB4.Location = new System.Drawing.Point(136, 296);
			this.numericUpDownMonsterB4.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB4.Name = "numericUpDownMonsterB4";
			this.numericUpDownMonsterB4.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB4.TabIndex = 20;
			this.numericUpDownMonsterB4.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB4
			// 
			this.pictureBoxMonsterB4.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB4.Location = new System.Drawing.Point(216, 288);
			this.pictureBoxMonsterB4.Name = "pictureBoxMonsterB4";
			this.pictureBoxMonsterB4.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB4.TabIndex = 21;
			this.pictureBoxMonsterB4.TabStop = false;
			// 
			// numericUpDownScheduleB5
			// 
			this.numericUpDownScheduleB5.Location = new System.Drawing.Point(64, 348);
			this.numericUpDownScheduleB5.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB5.Name = "numericUpDownScheduleB5";
			this.numericUpDownScheduleB5.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB5.TabIndex = 22;
			this.numericUpDownScheduleB5.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB5
			// 
			this.numericUpDownMonsterB5.Hexadecimal = true;
			this.numericUpDownMonsterB5.Location = new System.Drawing.Point(136, 348);
			this.numericUpDownMonsterB5.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB5.Name = "numericUpDownMonsterB5";
			this.numericUpDownMonsterB5.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB5.TabIndex = 23;
			this.numericUpDownMonsterB5.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB5
			// 
			this.pictureBoxMonsterB5.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB5.Location = new System.Drawing.Point(216, 340);
			this.pictureBoxMonsterB5.Name = "pictureBoxMonsterB5";
			this.pictureBoxMonsterB5.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB5.TabIndex = 24;
			this.pictureBoxMonsterB5.TabStop = false;
			// 
			// numericUpDownScheduleB6
			// 
			this.numericUpDownScheduleB6.Location = new System.Drawing.Point(64, 400);
			this.numericUpDownScheduleB6.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB6.Name = "numericUpDownScheduleB6";
			this.numericUpDownScheduleB6.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB6.TabIndex = 25;
			this.numericUpDownScheduleB6.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB6
			// 
			this.numericUpDownMonsterB6.Hexadecimal = true;
			this.numericUpDownMonsterB6.Location = new System.Drawing.Point(136, 400);
			this.numericUpDownMonsterB6.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB6.Name = "numericUpDownMonsterB6";
			this.numericUpDownMonsterB6.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB6.TabIndex = 26;
			this.numericUpDownMonsterB6.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB6
			// 
			this.pictureBoxMonsterB6.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB6.Location = new System.Drawing.Point(216, 392);
			this.pictureBoxMonsterB6.Name = "pictureBoxMonsterB6";
			this.pictureBoxMonsterB6.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB6.TabIndex = 27;
			this.pictureBoxMonsterB6.TabStop = false;
			// 
			// numericUpDownScheduleB7
			// 
			this.numericUpDownScheduleB7.Location = new System.Drawing.Point(64, 452);
			this.numericUpDownScheduleB7.Maximum = new System.Decimal(new int[] {
																					255,
																					0,
																					0,
																					0});
			this.numericUpDownScheduleB7.Name = "numericUpDownScheduleB7";
			this.numericUpDownScheduleB7.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownScheduleB7.TabIndex = 28;
			this.numericUpDownScheduleB7.ValueChanged += new System.EventHandler(this.numericUpDownSchedule_ValueChanged);
			// 
			// numericUpDownMonsterB7
			// 
			this.numericUpDownMonsterB7.Hexadecimal = true;
			this.numericUpDownMonsterB7.Location = new System.Drawing.Point(136, 452);
			this.numericUpDownMonsterB7.Maximum = new System.Decimal(new int[] {
																				   255,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMonsterB7.Name = "numericUpDownMonsterB7";
			this.numericUpDownMonsterB7.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonsterB7.TabIndex = 29;
			this.numericUpDownMonsterB7.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// pictureBoxMonsterB7
			// 
			this.pictureBoxMonsterB7.BackColor = System.Drawing.Color.Black;
			this.pictureBoxMonsterB7.Location = new System.Drawing.Point(216, 444);
			this.pictureBoxMonsterB7.Name = "pictureBoxMonsterB7";
			this.pictureBoxMonsterB7.Size = new System.Drawing.Size(40, 40);
			this.pictureBoxMonsterB7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxMonsterB7.TabIndex = 30;
			this.pictureBoxMonsterB7.TabStop = false;
			// 
			// MirrorEditMain
			// 
			this.Controls.Add(this.groupBoxMirrorB);
			this.Controls.Add(this.groupBoxMirrorA);
			this.Controls.Add(this.numericUpDownTTL);
			this.Controls.Add(this.label1);
			this.Name = "MirrorEditMain";
			this.Size = new System.Drawing.Size(624, 552);
			this.groupBoxMirrorA.ResumeLayout(false);
			this.groupBoxMirrorB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTTL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorAX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorAY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleA7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterA7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorBX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMirrorBY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScheduleB7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonsterB7)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void numericUpDownTTL_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			// The TTL is passed to SetMonsterTTL instead of being assigned to a property, and no
			// MarkChange call is made here.
			level.SetMonsterTTL((int)numericUpDownTTL.Value);
		}

		private void numericUpDownMirrorAX_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			level.Generator1X = (int)numericUpDownMirrorAX.Value;
			level.MarkChange();
		}

		private void numericUpDownMirrorAY_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			level.Generator1Y = (int)numericUpDownMirrorAY.Value;
			level.MarkChange();
		}

		private void checkBoxMirrorA_CheckedChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			// Unlike the X and Y handlers, this one only sets the property and makes no MarkChange
			// call of its own.
			level.Generator1Enabled = checkBoxMirrorA.Checked;
		}

		private void numericUpDownMirrorBX_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			level.Generator2X = (int)numericUpDownMirrorBX.Value;
			level.MarkChange();
		}

		private void numericUpDownMirrorBY_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			level.Generator2Y = (int)numericUpDownMirrorBY.Value;
			level.MarkChange();
		}

		private void checkBoxMirrorB_CheckedChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			level.Generator2Enabled = checkBoxMirrorB.Checked;
		}

		private void numericUpDownSchedule_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			// The sender is in at most one of the two arrays, so only one write happens. A change
			// to ScheduleB3 gives -1 for scheduleA and 3 for scheduleB, which updates
			// DropScheduleB[3]. The box range of 0..255 keeps the byte cast in range.
			int i = Array.IndexOf(scheduleA, sender);
			if (i >= 0) level.DropScheduleA[i] = (byte)scheduleA[i].Value;
			i = Array.IndexOf(scheduleB, sender);
			if (i >= 0) level.DropScheduleB[i] = (byte)scheduleB[i].Value;
		}

		private void numericUpDownMonster_ValueChanged(object sender, System.EventArgs e) {
			if (level == null) return;
			// This uses the same lookup as the schedule handler. After the code is stored, the
			// slot's picture is redrawn from it, so pictures follow these edits only while a level
			// is set.
			int i = Array.IndexOf(monstersA, sender);
			if (i >= 0) {
				level.DropMonstersA[i] = (byte)monstersA[i].Value;
				showMonster(picturesA[i], monstersA[i]);
			}
			i = Array.IndexOf(monstersB, sender);
			if (i >= 0) {
				level.DropMonstersB[i] = (byte)monstersB[i].Value;
				showMonster(picturesB[i], monstersB[i]);
			}
		}
	}
}
