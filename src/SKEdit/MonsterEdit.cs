/*
 * Provides a panel that shows and edits one Monster, turning its packed index into direction, wall
 * and speed choices and back. Assigning CurrentMonster moves the observer registration from the
 * old monster to the new one and refreshes the panel. updateFromMonster copies the monster into
 * the controls and picks a Setup method by Class. Each Setup method rebuilds the combo items and
 * speed range only when the layout in currentSetup differs, then selects the values it reads from
 * the index bits. Each control handler rewrites bits of the monster's Index and refreshes the
 * panel again, so the layout follows any change of class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObserverPattern;

namespace SKEdit {
	public class MonsterEdit : System.Windows.Forms.UserControl, Observer {
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.NumericUpDown numericUpDownX;
		private System.Windows.Forms.NumericUpDown numericUpDownY;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeed;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDownIndex;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private Monster currentMonster;
		private System.Windows.Forms.ComboBox comboBoxDirection;
		private System.Windows.Forms.ComboBox comboBoxWall;
		/// <summary>
		/// Layout last built by a Setup method. Dragon and Gargoyle share the Barbarian layout and
		/// Saramandor shares the DemonsHead one, so moving between those classes keeps the combo
		/// items as they are.
		/// </summary>
		private MonsterClass currentSetup;
		private bool updating;
		private System.Drawing.Bitmap[] sprites;
		/// <summary>
		/// The array is indexed by the monster's Index, so once a monster is set it must be
		/// non-null and hold an entry for each index shown.
		/// </summary>
		public System.Drawing.Bitmap[] Sprites {
			get {
				return sprites;
			}
			set {
				sprites = value;
				if (currentMonster == null) return;
				pictureBox1.Image = sprites[currentMonster.Index];
			}
		}

		public Monster CurrentMonster {
			get {
				return currentMonster;
			}
			// Unregistering from the previous monster first means its later changes no longer
			// redraw this panel. A null value leaves the controls showing the last monster, since
			// updateFromMonster returns early.
			set {
				if (currentMonster != null) currentMonster.RemoveObserver(this);
				currentMonster = value;
				if (currentMonster != null) currentMonster.AddObserver(this);
				updateFromMonster();
			}
		}

		private System.ComponentModel.Container components = null;

		public MonsterEdit() {
			InitializeComponent();
			currentSetup = MonsterClass.None;
		}

		/// <summary>
		/// Assigning control values here fires their change handlers, which write the same values
		/// back. The monster ignores unchanged values, so this re-entry ends instead of looping.
		/// The speed handler writes nothing while the setup methods run, since lowering the speed
		/// range clamps the speed shown before, and a speed written back can change the code.
		/// </summary>
		void updateFromMonster() {
			if (currentMonster == null) return;
			labelName.Text = currentMonster.Name;
			numericUpDownX.Value = currentMonster.X;
			numericUpDownY.Value = currentMonster.Y;
			numericUpDownIndex.Value = currentMonster.Index;
			updating = true;
			switch (currentMonster.Class) {
				case MonsterClass.Dragon :
				case MonsterClass.Barbarian :
				case MonsterClass.Gargoyle :
					SetupBarbarian();
					break;
				case MonsterClass.PanelMonster :
					SetupPanelMonster();
					break;
				case MonsterClass.Spark :
					SetupSpark();
					break;
				case MonsterClass.Ghost :
					SetupGhost();
					break;
				case MonsterClass.Neul :
					SetupNeul();
					break;
				case MonsterClass.Saramandor :
				case MonsterClass.DemonsHead :
					SetupDemonsHead();
					break;
				default :
					SetupNone();
					break;
			}
			updating = false;
			// Indices 0 to 2 show no picture. Higher ones pick their sprite, so Sprites must be
			// set before such a monster is shown.
			if (currentMonster.Index > 2) {
				pictureBox1.Image = sprites[currentMonster.Index];
			} else {
				pictureBox1.Image = null;
			}
		}
		public void ClearImage() {
			pictureBox1.Image = null;
		}

		void SetupNeul() {
			// The combo items and speed range are rebuilt only when switching from another layout;
			// later refreshes only reselect values.
			if (currentSetup != MonsterClass.Neul) {
				comboBoxDirection.Items.Clear();
				comboBoxDirection.Items.Add("Up");
				comboBoxDirection.Items.Add("Down");
				comboBoxDirection.Enabled = true;
				comboBoxWall.Enabled = false;
				numericUpDownSpeed.Enabled = true;
				numericUpDownSpeed.Minimum = 0;
				numericUpDownSpeed.Maximum = 3;
			}
			currentSetup = MonsterClass.Neul;
			if ((currentMonster.Index & 2) == 2) {
				comboBoxDirection.SelectedItem = "Down";
			} else {
				comboBoxDirection.SelectedItem = "Up";
			}
			// Subtraction binds before &, so the speed is bits 3 and 4 of Index − 48. Index 58
			// gives 10 & 0x18 = 8, shifted to speed 1, and 72 to 75 give 24 to 27, speed 3.
			numericUpDownSpeed.Value = (currentMonster.Index - 48 & 0x18) >> 3;
		}
		void SetupSpark() {
			if (currentSetup != MonsterClass.Spark) {
				comboBoxDirection.Items.Clear();
				comboBoxDirection.Items.Add("Up");
				comboBoxDirection.Items.Add("Right");
				comboBoxDirection.Enabled = true;
				comboBoxWall.Items.Clear();
				comboBoxWall.Items.Add("Right");
				comboBoxWall.Items.Add("Left");
				comboBoxWall.Items.Add("Up");
				comboBoxWall.Items.Add("Down");
				comboBoxWall.Enabled = true;
				numericUpDownSpeed.Enabled = true;
				numericUpDownSpeed.Minimum = 0;
				numericUpDownSpeed.Maximum = 1;
			}
			currentSetup = MonsterClass.Spark;
			if ((currentMonster.Index & 2) == 2) {
				comboBoxDirection.SelectedItem = "Right";
			} else {
				comboBoxDirection.SelectedItem = "Up";
			}
			// The low two bits choose the wall, 0 to 3 in the order the items were added, the same
			// mapping comboBoxWall_SelectedIndexChanged writes back.
			switch (currentMonster.Index & 3) {
				case  0 :
					comboBoxWall.SelectedItem = "Right";
					break;
				case  1 :
					comboBoxWall.SelectedItem = "Left";
					break;
				case  2 :
					comboBoxWall.SelectedItem = "Up";
					break;
				case  3 :
					comboBoxWall.SelectedItem = "Down";
					break;
			}
			if ((currentMonster.Index & 4) == 4) {
				numericUpDownSpeed.Value = 1;
			} else {
				numericUpDownSpeed.Value = 0;
			}
		}
		void SetupGhost() {
			if (currentSetup != MonsterClass.Ghost) {
				comboBoxDirection.Items.Clear();
				comboBoxDirection.Items.Add("Left");
				comboBoxDirection.Items.Add("Right");
				comboBoxDirection.Enabled = true;
				comboBoxWall.Enabled = false;
				numericUpDownSpeed.Enabled = true;
				numericUpDownSpeed.Minimum = 0;
				numericUpDownSpeed.Maximum = 3;
			}
			currentSetup = MonsterClass.Ghost;
			if ((currentMonster.Index & 2) == 2) {
				comboBoxDirection.SelectedItem = "Left";
			} else {
				comboBoxDirection.SelectedItem = "Right";
			}
			// Same layout as Neul with base 52: index 62 gives 10 & 0x18 = 8, speed 1, and 76 to
			// 79 give speed 3.
			numericUpDownSpeed.Value = (currentMonster.Index - 52 & 0x18) >> 3;
		}
		void SetupDemonsHead() {
			if (currentSetup != MonsterClass.DemonsHead) {
				comboBoxDirection.Items.Clear();
				comboBoxDirection.Items.Add("Left");
				comboBoxDirection.Items.Add("Right");
				comboBoxDirection.Enabled = true;
				comboBoxWall.Enabled = false;
				numericUpDownSpeed.Enabled = true;
				numericUpDownSpeed.Minimum = 0;
				numericUpDownSpeed.Maximum = 2;
			}
			currentSetup = MonsterClass.DemonsHead;
			if ((currentMonster.Index & 1) == 1) {
				comboBoxDirection.SelectedItem = "Left";
			} else {
				comboBoxDirection.SelectedItem = "Right";
			}
			// Saramandor shares this reading: 92 gives (92 − 80) / 4 = 3, and 3 % 3 = 0, while 100
			// gives 5 % 3 = 2. DemonsHead 88 gives 2.
			numericUpDownSpeed.Value = (currentMonster.Index - 80) / 4 % 3;
		}
		void SetupBarbarian() {
			if (currentSetup != MonsterClass.Barbarian) {
				comboBoxDirection.Items.Clear();
				comboBoxDirection.Items.Add("Left");
				comboBoxDirection.Items.Add("Right");
				comboBoxDirection.Enabled = true;
				comboBoxWall.Enabled = false;
				numericUpDownSpeed.Enabled = true;
				numericUpDownSpeed.Minimum = 0;
				numericUpDownSpeed.Maximum = 1;
			}
			currentSetup = MonsterClass.Barbarian;
			// Serves Dragon, Barbarian and Gargoyle; bit 0 holds the facing and bit 2 the single
			// speed step.
			if ((currentMonster.Index & 1) == 1) {
				comboBoxDirection.SelectedItem = "Left";
			} else {
				comboBoxDirection.SelectedItem = "Right";
			}
			if ((currentMonster.Index & 4) == 4) {
				numericUpDownSpeed.Value = 1;
			} else {
				numericUpDownSpeed.Value = 0;
			}
		}
		void SetupPanelMonster() {
			if (currentSetup != MonsterClass.PanelMonster) {
				comboBoxDirection.Items.Clear();
				comboBoxDirection.Items.Add("Left");
				comboBoxDirection.Items.Add("Right");
				comboBoxDirection.Items.Add("Up");
				comboBoxDirection.Items.Add("Down");
				comboBoxDirection.Enabled = true;
				comboBoxWall.Enabled = false;
				// Speed is disabled because the panel indices 36 to 39 differ only in their low
				// two bits, which give the direction.
				numericUpDownSpeed.Enabled = false;
				numericUpDownSpeed.Minimum = 0;
				numericUpDownSpeed.Maximum = 1;
			}
			currentSetup = MonsterClass.PanelMonster;
			switch (currentMonster.Index & 3) {
				case  0 :
					comboBoxDirection.SelectedItem = "Right";
					break;
				case  1 :
					comboBoxDirection.SelectedItem = "Left";
					break;
				case  2 :
					comboBoxDirection.SelectedItem = "Up";
					break;
				case  3 :
					comboBoxDirection.SelectedItem = "Down";
					break;
			}
		}
		void SetupNone() {
			// Item lists are left as they were. Resetting currentSetup makes the next class with a
			// layout rebuild them.
			comboBoxDirection.Enabled = false;
			comboBoxWall.Enabled = false;
			numericUpDownSpeed.Enabled = false;
			currentSetup = MonsterClass.None;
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
		/// The hexadecimal Index box is capped at 255 to fit a byte, and each editing control's
		/// change event is wired to a handler below.
		/// </summary>
		private void InitializeComponent() {
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelName = new System.Windows.Forms.Label();
			this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownSpeed = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownIndex = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxDirection = new System.Windows.Forms.ComboBox();
			this.comboBoxWall = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Black;
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(64, 8);
			this.labelName.Name = "labelName";
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Monster Name";
			// 
			// numericUpDownX
			// 
			this.numericUpDownX.Location = new System.Drawing.Point(120, 64);
			this.numericUpDownX.Name = "numericUpDownX";
			this.numericUpDownX.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownX.TabIndex = 2;
			this.numericUpDownX.ValueChanged += new System.EventHandler(this.numericUpDownX_ValueChanged);
			// 
			// numericUpDownY
			// 
			this.numericUpDownY.Location = new System.Drawing.Point(224, 64);
			this.numericUpDownY.Name = "numericUpDownY";
			this.numericUpDownY.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownY.TabIndex = 3;
			this.numericUpDownY.ValueChanged += new System.EventHandler(this.numericUpDownY_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(96, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "X";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Y";
			// 
			// numericUpDownSpeed
			// 
			this.numericUpDownSpeed.Location = new System.Drawing.Point(224, 96);
			this.numericUpDownSpeed.Name = "numericUpDownSpeed";
			this.numericUpDownSpeed.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownSpeed.TabIndex = 6;
			this.numericUpDownSpeed.ValueChanged += new System.EventHandler(this.numericUpDownSpeed_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(176, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Speed";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(168, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 8;
			this.label4.Text = "Index:";
			// 
			// numericUpDownIndex
			// 
			this.numericUpDownIndex.Hexadecimal = true;
			this.numericUpDownIndex.Location = new System.Drawing.Point(224, 32);
			this.numericUpDownIndex.Maximum = new System.Decimal(new int[] {
																			   255,
																			   0,
																			   0,
																			   0});
			this.numericUpDownIndex.Name = "numericUpDownIndex";
			this.numericUpDownIndex.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownIndex.TabIndex = 9;
			this.numericUpDownIndex.ValueChanged += new System.EventHandler(this.numericUpDownIndex_ValueChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 23);
			this.label5.TabIndex = 10;
			this.label5.Text = "Direction";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(24, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 23);
			this.label6.TabIndex = 12;
			this.label6.Text = "Wall";
			// 
			// comboBoxDirection
			// 
			this.comboBoxDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDirection.Location = new System.Drawing.Point(72, 96);
			this.comboBoxDirection.Name = "comboBoxDirection";
			this.comboBoxDirection.Size = new System.Drawing.Size(96, 21);
			this.comboBoxDirection.TabIndex = 13;
			this.comboBoxDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxDirection_SelectedIndexChanged);
			// 
			// comboBoxWall
			// 
			this.comboBoxWall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWall.Location = new System.Drawing.Point(72, 128);
			this.comboBoxWall.Name = "comboBoxWall";
			this.comboBoxWall.Size = new System.Drawing.Size(96, 21);
			this.comboBoxWall.TabIndex = 14;
			this.comboBoxWall.SelectedIndexChanged += new System.EventHandler(this.comboBoxWall_SelectedIndexChanged);
			// 
			// MonsterEdit
			// 
			this.Controls.Add(this.comboBoxWall);
			this.Controls.Add(this.comboBoxDirection);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numericUpDownIndex);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDownSpeed);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDownY);
			this.Controls.Add(this.numericUpDownX);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.pictureBox1);
			this.Name = "MonsterEdit";
			this.Size = new System.Drawing.Size(288, 160);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndex)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void numericUpDownX_ValueChanged(object sender, System.EventArgs e) {
			if (currentMonster == null) return;
			// Monster.X drops values outside 0 to 15, so the monster keeps its position.
			currentMonster.X = (int)numericUpDownX.Value;
		}

		private void numericUpDownY_ValueChanged(object sender, System.EventArgs e) {
			if (currentMonster == null) return;
			// Monster.Y drops 0 and values above 15.
			currentMonster.Y = (int)numericUpDownY.Value;
			}

		private void numericUpDownIndex_ValueChanged(object sender, System.EventArgs e) {
			if (currentMonster == null) return;
			currentMonster.Index = (byte)numericUpDownIndex.Value;
			// Refreshes explicitly because a new index can change Class and with it the whole
			// layout.
			updateFromMonster();
		}

		private void comboBoxDirection_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (currentMonster == null) return;
			// Classes keep their facing in different bits: bit 0 for Dragon, Barbarian, Gargoyle,
			// Saramandor and DemonsHead, and bit 1 for Ghost, Neul and Spark. Panel monsters get a
			// whole index.
			switch (currentMonster.Class) {
				case MonsterClass.Dragon :
				case MonsterClass.Barbarian :
				case MonsterClass.Gargoyle :
				case MonsterClass.Saramandor:
				case MonsterClass.DemonsHead:
					if ((string)comboBoxDirection.SelectedItem == "Left") {
						currentMonster.Index |= 0x1;
					} else {
						// 0xFE clears only bit 0.
						currentMonster.Index &= 0xFE;
					}
					break;
				case MonsterClass.Ghost :
					if ((string)comboBoxDirection.SelectedItem == "Left") {
						currentMonster.Index |= 0x2;
					} else {
						currentMonster.Index &= 0xFD;
					}
					break;
				case MonsterClass.Neul :
					if ((string)comboBoxDirection.SelectedItem == "Down") {
						currentMonster.Index |= 0x2;
					} else {
						// 125 | 0x80 is 0xFD, which clears only bit 1.
						currentMonster.Index &= (125|0x80);
					}
					break;
				case MonsterClass.Spark :
					if ((string)comboBoxDirection.SelectedItem == "Right") {
						currentMonster.Index |= 0x2;
					} else {
						currentMonster.Index &= (125|0x80);
					}
					break;
				case MonsterClass.PanelMonster :
					// Writes a full index from 0x24 to 0x27 (36 to 39), matching how
					// SetupPanelMonster reads the low two bits.
					if ((string)comboBoxDirection.SelectedItem == "Right") currentMonster.Index = 0x24;
					if ((string)comboBoxDirection.SelectedItem == "Left") currentMonster.Index = 0x25;
					if ((string)comboBoxDirection.SelectedItem == "Up") currentMonster.Index = 0x26;
					if ((string)comboBoxDirection.SelectedItem == "Down") currentMonster.Index = 0x27;
					break;
			}
			// Refreshes even when Index did not change, so the controls return to the monster's
			// actual state.
			updateFromMonster();
		}

		private void numericUpDownSpeed_ValueChanged(object sender, System.EventArgs e) {
			if (currentMonster == null || updating) return;
			switch (currentMonster.Class) {
				case MonsterClass.Spark :
				case MonsterClass.Dragon :
				case MonsterClass.Barbarian :
				case MonsterClass.Gargoyle :
					if (numericUpDownSpeed.Value == 0) {
						// 0xFB clears only bit 2.
						currentMonster.Index &= 0xFB;
					} else {
						currentMonster.Index |= 0x4;
					}
					break;
				case MonsterClass.Ghost :
					// Rebuilds from base 52, keeping the low two bits: index 0x3E (62) at speed 2
					// gives 2 + 52 + 16 = 70, still Ghost.
					currentMonster.Index = (byte)((currentMonster.Index & 0x3) + 52 + ((int)numericUpDownSpeed.Value << 3));
					break;
				case MonsterClass.Neul :
					// Same with base 48: index 0x31 (49) at speed 3 gives 1 + 48 + 24 = 73, still
					// Neul.
					currentMonster.Index = (byte)((currentMonster.Index & 0x3) + 48 + ((int)numericUpDownSpeed.Value << 3));
					break;
				case MonsterClass.DemonsHead :
					// 0x51 keeps the base 0x50 and the facing bit. Speed 2 facing Left gives
					// 0x51 + 8 = 0x59 (89).
					currentMonster.Index = (byte)((currentMonster.Index & 0x51) + ((int)numericUpDownSpeed.Value << 2));
					break;
				case MonsterClass.Saramandor :
					// Only the facing bit survives. With that bit set at speed 1 this gives 1 + 4
					// + 92 = 97, which SetupDemonsHead reads back as (97 − 80) / 4 % 3 = 1.
					currentMonster.Index = (byte)((currentMonster.Index & 1) + ((int)numericUpDownSpeed.Value << 2) + 92);
					break;
			}
			updateFromMonster();
		}

		private void comboBoxWall_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (currentMonster == null) return;
			// Runs for any class, though of the Setup methods only SetupSpark enables this box.
			// Each item clears bits 0 and 1 and then sets 0 to 3.
			if ((string)comboBoxWall.SelectedItem == "Right") currentMonster.Index &= 0xFC;
			if ((string)comboBoxWall.SelectedItem == "Left") currentMonster.Index = (byte)((currentMonster.Index & 0xFC) | 1);
			if ((string)comboBoxWall.SelectedItem == "Up") currentMonster.Index = (byte)((currentMonster.Index & 0xFC) | 2);
			if ((string)comboBoxWall.SelectedItem == "Down") currentMonster.Index = (byte)((currentMonster.Index & 0xFC) | 3);
			updateFromMonster();
		}

		/// <summary>
		/// Observer callback; it redraws from the current monster whatever sender is passed.
		/// </summary>
		public void Update(object sender) {
			updateFromMonster();
		}
	}
}
