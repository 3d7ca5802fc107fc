/*
 * Shows and edits one Level's settings in a user control. The settings are Dana's position, the
 * door and key positions, the door/key and key flags, a 4-bit value kept in UnknownData[1], and
 * the graphics theme. Assigning the Level property moves the observer subscription to the new
 * level and calls Update, which copies the level's values into the controls. Each control's change
 * handler writes its value back into the level and, except for the 4-bit value, calls MarkChange.
 */
namespace SKEdit
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class LevelSettings : System.Windows.Forms.UserControl, ObserverPattern.Observer
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownDanaX;
		private System.Windows.Forms.NumericUpDown numericUpDownDanaY;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox groupBoxDoorKey;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDownKeyX;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numericUpDownKeyY;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericUpDownDoorX;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDownDoorY;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDownTheme;
		private System.Windows.Forms.GroupBox groupBoxZodiac;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericUpDownZodiacX;
		private System.Windows.Forms.NumericUpDown numericUpDownZodiacY;
		private System.Windows.Forms.CheckBox checkBoxZodiac;
		/// <summary>
		/// The level being edited; set it only through the Level property so that the observer
		/// subscription follows it.
		/// </summary>
		private Level level;

		private System.Windows.Forms.CheckBox checkBoxKeyCovered;
		private System.Windows.Forms.CheckBox checkBoxKeyHidden;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LevelSettings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		public Level Level 
		{
			get { return level; }
			set 
			{
				// Unsubscribing from the old level first stops it from refreshing this control
				// after it has been replaced.
				if (level != null) level.RemoveObserver(this);
				level = value;
				if (level != null) level.AddObserver(this);
				// Refreshes the controls at once; with a null value, Update returns and the
				// controls keep their last values.
				Update(this);
			}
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.numericUpDownDanaY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownDanaX = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBoxDoorKey = new System.Windows.Forms.GroupBox();
			this.checkBoxKeyHidden = new System.Windows.Forms.CheckBox();
			this.checkBoxKeyCovered = new System.Windows.Forms.CheckBox();
			this.numericUpDownDoorY = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownDoorX = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDownKeyY = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDownKeyX = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownTheme = new System.Windows.Forms.NumericUpDown();
			this.groupBoxZodiac = new System.Windows.Forms.GroupBox();
			this.numericUpDownZodiacY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownZodiacX = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.checkBoxZodiac = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDanaY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDanaX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.groupBoxDoorKey.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoorY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoorX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeyY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeyX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTheme)).BeginInit();
			this.groupBoxZodiac.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZodiacY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZodiacX)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.numericUpDownDanaY);
			this.groupBox1.Controls.Add(this.numericUpDownDanaX);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(320, 48);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Dana";
			// 
			// numericUpDownDanaY
			// 
			this.numericUpDownDanaY.Location = new System.Drawing.Point(176, 16);
			this.numericUpDownDanaY.Maximum = new System.Decimal(new int[] {
																			   12,
																			   0,
																			   0,
																			   0});
			this.numericUpDownDanaY.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.numericUpDownDanaY.Name = "numericUpDownDanaY";
			this.numericUpDownDanaY.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownDanaY.TabIndex = 3;
			this.numericUpDownDanaY.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.numericUpDownDanaY.ValueChanged += new System.EventHandler(this.numericUpDownDanaY_ValueChanged);
			// 
			// numericUpDownDanaX
			// 
			this.numericUpDownDanaX.Location = new System.Drawing.Point(88, 16);
			this.numericUpDownDanaX.Maximum = new System.Decimal(new int[] {
																			   15,
																			   0,
																			   0,
																			   0});
			this.numericUpDownDanaX.Name = "numericUpDownDanaX";
			this.numericUpDownDanaX.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownDanaX.TabIndex = 2;
			this.numericUpDownDanaX.ValueChanged += new System.EventHandler(this.numericUpDownDanaX_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Y";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(64, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "X";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(272, 272);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   15,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown1.TabIndex = 1;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(136, 272);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Life decrease speed";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(248, 64);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(80, 24);
			this.checkBox1.TabIndex = 3;
			this.checkBox1.Text = "Door/Key";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// groupBoxDoorKey
			// 
			this.groupBoxDoorKey.Controls.Add(this.checkBoxKeyHidden);
			this.groupBoxDoorKey.Controls.Add(this.checkBoxKeyCovered);
			this.groupBoxDoorKey.Controls.Add(this.numericUpDownDoorY);
			this.groupBoxDoorKey.Controls.Add(this.label9);
			this.groupBoxDoorKey.Controls.Add(this.numericUpDownDoorX);
			this.groupBoxDoorKey.Controls.Add(this.label8);
			this.groupBoxDoorKey.Controls.Add(this.numericUpDownKeyY);
			this.groupBoxDoorKey.Controls.Add(this.label7);
			this.groupBoxDoorKey.Controls.Add(this.numericUpDownKeyX);
			this.groupBoxDoorKey.Controls.Add(this.label6);
			this.groupBoxDoorKey.Controls.Add(this.label5);
			this.groupBoxDoorKey.Controls.Add(this.label4);
			this.groupBoxDoorKey.Location = new System.Drawing.Point(8, 88);
			this.groupBoxDoorKey.Name = "groupBoxDoorKey";
			this.groupBoxDoorKey.Size = new System.Drawing.Size(320, 144);
			this.groupBoxDoorKey.TabIndex = 4;
			this.groupBoxDoorKey.TabStop = false;
			// 
			// checkBoxKeyHidden
			// 
			this.checkBoxKeyHidden.Location = new System.Drawing.Point(208, 72);
			this.checkBoxKeyHidden.Name = "checkBoxKeyHidden";
			this.checkBoxKeyHidden.TabIndex = 11;
			this.checkBoxKeyHidden.Text = "Key Hidden";
			this.checkBoxKeyHidden.CheckedChanged += new System.EventHandler(this.checkBoxKeyHidden_CheckedChanged);
			// 
			// checkBoxKeyCovered
			// 
			this.checkBoxKeyCovered.Location = new System.Drawing.Point(208, 40);
			this.checkBoxKeyCovered.Name = "checkBoxKeyCovered";
			this.checkBoxKeyCovered.TabIndex = 10;
			this.checkBoxKeyCovered.Text = "Key Covered";
			this.checkBoxKeyCovered.CheckedChanged += new System.EventHandler(this.checkBoxKeyCovered_CheckedChanged);
			// 
			// numericUpDownDoorY
			// 
			this.numericUpDownDoorY.Location = new System.Drawing.Point(176, 112);
			this.numericUpDownDoorY.Maximum = new System.Decimal(new int[] {
																			   12,
																			   0,
																			   0,
																			   0});
			this.numericUpDownDoorY.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.numericUpDownDoorY.Name = "numericUpDownDoorY";
			this.numericUpDownDoorY.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownDoorY.TabIndex = 9;
			this.numericUpDownDoorY.Value = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.numericUpDownDoorY.ValueChanged += new System.EventHandler(this.numericUpDownDoorY_ValueChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(152, 112);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(16, 16);
			this.label9.TabIndex = 8;
			this.label9.Text = "Y";
			// 
			// numericUpDownDoorX
			// 
			this.numericUpDownDoorX.Location = new System.Drawing.Point(88, 112);
			this.numericUpDownDoorX.Maximum = new System.Decimal(new int[] {
																			   15,
																			   0,
																			   0,
																			   0});
			this.numericUpDownDoorX.Name = "numericUpDownDoorX";
			this.numericUpDownDoorX.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownDoorX.TabIndex = 7;
			this.numericUpDownDoorX.ValueChanged += new System.EventHandler(this.numericUpDownDoorX_ValueChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(64, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 16);
			this.label8.TabIndex = 6;
			this.label8.Text = "X";
			// 
			// numericUpDownKeyY
			// 
			this.numericUpDownKeyY.Location = new System.Drawing.Point(176, 16);
			this.numericUpDownKeyY.Maximum = new System.Decimal(new int[] {
																			  12,
																			  0,
																			  0,
																			  0});
			this.numericUpDownKeyY.Minimum = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDownKeyY.Name = "numericUpDownKeyY";
			this.numericUpDownKeyY.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownKeyY.TabIndex = 5;
			this.numericUpDownKeyY.Value = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.numericUpDownKeyY.ValueChanged += new System.EventHandler(this.numericUpDownKeyY_ValueChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(152, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Y";
			// 
			// numericUpDownKeyX
			// 
			this.numericUpDownKeyX.Location = new System.Drawing.Point(88, 16);
			this.numericUpDownKeyX.Maximum = new System.Decimal(new int[] {
																			  15,
																			  0,
																			  0,
																			  0});
			this.numericUpDownKeyX.Name = "numericUpDownKeyX";
			this.numericUpDownKeyX.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownKeyX.TabIndex = 3;
			this.numericUpDownKeyX.ValueChanged += new System.EventHandler(this.numericUpDownKeyX_ValueChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(64, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "X";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Door";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Key";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(152, 304);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 23);
			this.label10.TabIndex = 5;
			this.label10.Text = "Graphics Theme";
			// 
			// numericUpDownTheme
			// 
			this.numericUpDownTheme.Location = new System.Drawing.Point(272, 304);
			this.numericUpDownTheme.Maximum = new System.Decimal(new int[] {
																			   2,
																			   0,
																			   0,
																			   0});
			this.numericUpDownTheme.Name = "numericUpDownTheme";
			this.numericUpDownTheme.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownTheme.TabIndex = 6;
			this.numericUpDownTheme.ValueChanged += new System.EventHandler(this.numericUpDownTheme_ValueChanged);
			// 
			// groupBoxZodiac
			// 
			this.groupBoxZodiac.Controls.Add(this.numericUpDownZodiacY);
			this.groupBoxZodiac.Controls.Add(this.numericUpDownZodiacX);
			this.groupBoxZodiac.Controls.Add(this.label12);
			this.groupBoxZodiac.Controls.Add(this.label11);
			this.groupBoxZodiac.Location = new System.Drawing.Point(8, 368);
			this.groupBoxZodiac.Name = "groupBoxZodiac";
			this.groupBoxZodiac.Size = new System.Drawing.Size(320, 48);
			this.groupBoxZodiac.TabIndex = 7;
			this.groupBoxZodiac.TabStop = false;
			// 
			// numericUpDownZodiacY
			// 
			this.numericUpDownZodiacY.Location = new System.Drawing.Point(176, 16);
			this.numericUpDownZodiacY.Maximum = new System.Decimal(new int[] {
																				 12,
																				 0,
																				 0,
																				 0});
			this.numericUpDownZodiacY.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.numericUpDownZodiacY.Name = "numericUpDownZodiacY";
			this.numericUpDownZodiacY.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownZodiacY.TabIndex = 3;
			this.numericUpDownZodiacY.Value = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			// 
			// numericUpDownZodiacX
			// 
			this.numericUpDownZodiacX.Location = new System.Drawing.Point(88, 16);
			this.numericUpDownZodiacX.Maximum = new System.Decimal(new int[] {
																				 15,
																				 0,
																				 0,
																				 0});
			this.numericUpDownZodiacX.Name = "numericUpDownZodiacX";
			this.numericUpDownZodiacX.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownZodiacX.TabIndex = 2;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(152, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(16, 16);
			this.label12.TabIndex = 1;
			this.label12.Text = "Y";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(64, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(16, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "X";
			// 
			// checkBoxZodiac
			// 
			this.checkBoxZodiac.Location = new System.Drawing.Point(216, 344);
			this.checkBoxZodiac.Name = "checkBoxZodiac";
			this.checkBoxZodiac.TabIndex = 8;
			this.checkBoxZodiac.Text = "Zodiac Graphic";
			// 
			// LevelSettings
			// 
			this.Controls.Add(this.checkBoxZodiac);
			this.Controls.Add(this.groupBoxZodiac);
			this.Controls.Add(this.numericUpDownTheme);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.groupBoxDoorKey);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.groupBox1);
			this.Name = "LevelSettings";
			this.Size = new System.Drawing.Size(336, 424);
			this.Load += new System.EventHandler(this.LevelSettings_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDanaY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDanaX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.groupBoxDoorKey.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoorY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDoorX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeyY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeyX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTheme)).EndInit();
			this.groupBoxZodiac.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZodiacY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZodiacX)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void LevelSettings_Load(object sender, System.EventArgs e)
		{
		}

		#region Update
		/// <summary>
		/// Copies the level into the controls and does nothing while no level is set. Assigning a
		/// control's Value raises its change handler when the value differs, so a refresh can write
		/// the same values back into the level.
		/// </summary>
		public void Update(object sender)
		{
			if (level == null) return;

			numericUpDownDanaX.Value = level.DanaX;
			numericUpDownDanaY.Value = level.DanaY;

			// The Y controls for door and key have Minimum 1, and assigning 0 to them would throw.
			// A zero in the level is therefore raised to 1 in the level itself before the controls
			// are set.
			if (level.DoorY == 0) level.DoorY = 1;
			if (level.KeyY == 0) level.KeyY = 1;

			numericUpDownDoorX.Value = level.DoorX;
			numericUpDownDoorY.Value = level.DoorY;
			numericUpDownKeyX.Value = level.KeyX;
			numericUpDownKeyY.Value = level.KeyY;

			checkBox1.Checked = level.Dorky;
			// Door and key settings can be edited only while the door/key flag is on.
			groupBoxDoorKey.Enabled = Level.Dorky;

			// Shows only the low 4 bits of byte 1; for example, 0x3A shows as 10, which fits the
			// control's 0–15 range.
			numericUpDown1.Value = level.UnknownData[1] & 0x0F;

			numericUpDownTheme.Value = level.Theme;

			checkBoxKeyHidden.Checked = level.KeyHidden;
			checkBoxKeyCovered.Checked = level.KeyCovered;
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Each handler below does nothing until a Level has been assigned.
		/// </summary>
		private void numericUpDownDanaX_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.DanaX = (int)numericUpDownDanaX.Value;
				level.MarkChange();
			}
		}

		private void numericUpDownDanaY_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.DanaY = (int)numericUpDownDanaY.Value;
				level.MarkChange();
			}		
		}

		private void numericUpDownKeyX_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.KeyX = (int)numericUpDownKeyX.Value;
				level.MarkChange();
			}
		}

		private void numericUpDownKeyY_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.KeyY = (int)numericUpDownKeyY.Value;
				level.MarkChange();
			}
		}

		private void numericUpDownDoorX_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.DoorX = (int)numericUpDownDoorX.Value;
				level.MarkChange();
			}
		}

		private void numericUpDownDoorY_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.DoorY = (int)numericUpDownDoorY.Value;
				level.MarkChange();
			}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.Dorky = checkBox1.Checked;
				level.MarkChange();
			}
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				// Keeps the high 4 bits and replaces the low 4. For example, 0x3A with a new value
				// of 5 becomes 0x30 + 5 = 0x35. The control's maximum of 15 keeps the sum within
				// one byte.
				level.UnknownData[1] &= 0xF0;
				level.UnknownData[1] += (byte)numericUpDown1.Value;
			}
		}
		private void numericUpDownTheme_ValueChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				// The theme control allows only 0 to 2.
				level.Theme = (int)numericUpDownTheme.Value;
				level.MarkChange();
			}
		}
		private void checkBoxKeyCovered_CheckedChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.KeyCovered = checkBoxKeyCovered.Checked;
				level.MarkChange();
			}
		}

		private void checkBoxKeyHidden_CheckedChanged(object sender, System.EventArgs e)
		{
			if (level != null) 
			{
				level.KeyHidden = checkBoxKeyHidden.Checked;
				level.MarkChange();
			}		
		}

		#endregion

	}
}
