/*
 * Keeps two spinners and an embedded MonsterEdit in step with one level's Monster array, which is
 * held by reference so edits land in the level itself. The Monsters setter and the 1-based monster
 * spinner both go through updateCurrentMonster to hand a slot to the editor. The count spinner's
 * handler sets each slot's Enabled flag and bounds the monster spinner. When that bound clamps the
 * spinner, its ValueChanged fires and reselects the slot.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SKEdit {
	/// <summary>
	/// Monsters panel: how many monsters the level has, which one is edited, and a MonsterEdit for
	/// it. A count of n enables slots 0 to n-1 and disables the rest.
	/// </summary>
	public class MonsterList : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownCount;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownMonster;
		private MonsterEdit monsterEdit1;
		private Monster[] monsters;

		public Monster[] Monsters {
			get {
				return monsters;
			}
			set {
				monsters = value;
				updateCurrentMonster();
			}
		}

		public System.Drawing.Bitmap[] Sprites {
			get {
				return monsterEdit1.Sprites;
			}
			set {
				monsterEdit1.Sprites = value;
			}
		}

		private System.ComponentModel.Container components = null;

		public MonsterList() {
			InitializeComponent();
		}

		public void SetNewMonsterCount(int count) {
			numericUpDownCount.Value = count;
		}

		/// <summary>
		/// Takes a 0-based slot, so SetMonster(3) puts 4 in the spinner; a value above the
		/// spinner's Maximum makes NumericUpDown throw ArgumentOutOfRangeException.
		/// </summary>
		public void SetMonster(int index) {
			numericUpDownMonster.Value = index + 1;
		}

		void updateCurrentMonster() {
			if (monsters == null) {
				monsterEdit1.CurrentMonster = null;
				return;
			}
			// Spinner value 1 maps to monsters[0], so the array must hold at least as many slots
			// as the spinner's current value.
			monsterEdit1.CurrentMonster = monsters[(int)numericUpDownMonster.Value - 1];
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
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownMonster = new System.Windows.Forms.NumericUpDown();
			this.monsterEdit1 = new MonsterEdit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonster)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Monsters";
			// 
			// numericUpDownCount
			// 
			this.numericUpDownCount.Location = new System.Drawing.Point(120, 8);
			this.numericUpDownCount.Maximum = new System.Decimal(new int[] {
																			   13,
																			   0,
																			   0,
																			   0});
			this.numericUpDownCount.Name = "numericUpDownCount";
			this.numericUpDownCount.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownCount.TabIndex = 1;
			this.numericUpDownCount.ValueChanged += new System.EventHandler(this.numericUpDownCount_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Edit monster";
			// 
			// numericUpDownMonster
			// 
			this.numericUpDownMonster.Enabled = false;
			this.numericUpDownMonster.Location = new System.Drawing.Point(120, 40);
			this.numericUpDownMonster.Maximum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.numericUpDownMonster.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.numericUpDownMonster.Name = "numericUpDownMonster";
			this.numericUpDownMonster.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMonster.TabIndex = 3;
			this.numericUpDownMonster.Value = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.numericUpDownMonster.ValueChanged += new System.EventHandler(this.numericUpDownMonster_ValueChanged);
			// 
			// monsterEdit1
			// 
			this.monsterEdit1.CurrentMonster = null;
			this.monsterEdit1.Enabled = false;
			this.monsterEdit1.Location = new System.Drawing.Point(8, 72);
			this.monsterEdit1.Name = "monsterEdit1";
			this.monsterEdit1.Size = new System.Drawing.Size(288, 160);
			this.monsterEdit1.Sprites = null;
			this.monsterEdit1.TabIndex = 4;
			// 
			// MonsterList
			// 
			this.Controls.Add(this.monsterEdit1);
			this.Controls.Add(this.numericUpDownMonster);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDownCount);
			this.Controls.Add(this.label1);
			this.Name = "MonsterList";
			this.Size = new System.Drawing.Size(328, 416);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonster)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void numericUpDownCount_ValueChanged(object sender, System.EventArgs e) {
			int count = (int)numericUpDownCount.Value;
			if (monsters != null) {
				for (int i = 0; i < monsters.Length; i++)
					monsters[i].Enabled = i < count;
			}
			// Lowering Maximum below Value clamps Value, which picks the last monster left.
			numericUpDownMonster.Maximum = Math.Max(count, 1);
			// At count 0 Maximum stays 1, so slot 0 stays loaded in the editor while both controls
			// are greyed out.
			numericUpDownMonster.Enabled = count > 0;
			monsterEdit1.Enabled = count > 0;
		}

		private void numericUpDownMonster_ValueChanged(object sender, System.EventArgs e) {
			updateCurrentMonster();
		}
	}
}
