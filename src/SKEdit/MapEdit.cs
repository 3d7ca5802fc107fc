using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SKEdit {
	/// <summary>
	/// Tile picker for the Map panel. The 256 tiles are laid out 16 to a row, so tile value v sits
	/// in column v &amp; 15 and row v >> 4; a click picks the tile under the mouse.
	/// </summary>
	public class MapEdit : System.Windows.Forms.UserControl {
		private System.Windows.Forms.PictureBox pictureBoxTiles;
		private System.Drawing.Bitmap[] tiles;
		private byte currentTile;

		private System.ComponentModel.Container components = null;

		public MapEdit() {
			InitializeComponent();
		}

		public void UseTiles(System.Drawing.Bitmap[] newTiles) {
			tiles = newTiles;
			pictureBoxTiles.Invalidate();
		}

		public byte GetCurrentTile() {
			return currentTile;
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
			this.pictureBoxTiles = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBoxTiles
			// 
			this.pictureBoxTiles.BackColor = System.Drawing.Color.Black;
			this.pictureBoxTiles.Location = new System.Drawing.Point(8, 4);
			this.pictureBoxTiles.Name = "pictureBoxTiles";
			this.pictureBoxTiles.Size = new System.Drawing.Size(256, 256);
			this.pictureBoxTiles.TabIndex = 0;
			this.pictureBoxTiles.TabStop = false;
			this.pictureBoxTiles.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxTiles_Paint);
			this.pictureBoxTiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTiles_MouseDown);
			// 
			// MapEdit
			// 
			this.Controls.Add(this.pictureBoxTiles);
			this.Name = "MapEdit";
			this.Size = new System.Drawing.Size(272, 264);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Tiles are scaled to the box, a sixteenth of its width and height each, so drawing and
		/// picking agree however the form is scaled.
		/// </summary>
		private void pictureBoxTiles_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			if (tiles == null) return;
			int width = pictureBoxTiles.ClientSize.Width, height = pictureBoxTiles.ClientSize.Height;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			for (int i = 0; i < 256; i++) {
				// A slot with no bitmap stays empty.
				if (tiles[i] != null)
					e.Graphics.DrawImage(tiles[i], (i & 15) * width / 16, (i >> 4) * height / 16, width / 16, height / 16);
			}
			using (System.Drawing.Pen cursorPen = new System.Drawing.Pen(System.Drawing.Brushes.Red, 2)) {
				e.Graphics.DrawRectangle(cursorPen, (currentTile & 15) * width / 16, (currentTile >> 4) * height / 16, width / 16 - 1, height / 16 - 1);
			}
		}

		private void pictureBoxTiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			currentTile = (byte)(e.Y * 16 / pictureBoxTiles.ClientSize.Height * 16 + e.X * 16 / pictureBoxTiles.ClientSize.Width);
			pictureBoxTiles.Invalidate();
		}
	}
}
