/*
 * Tests the map panel: picking a tile in its 16 by 16 tile sheet by calling its mouse handler at a
 * computed point, and painting that tile onto the level map. It also tests the cage tile's special
 * placement on cage levels. Each change is checked again after a save and reopen.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SKEdit.Tests
{
	public class MapTests
	{
		[Fact]
		public void ThePickedTileIsPaintedWhereTheMapIsClicked()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMap");
				MapEdit map = editor.Get<MapEdit>("mapEdit1");
				Assert.True(map.Visible);
				// The panel draws from the very bitmap array the map display uses.
				Assert.Same(editor.Display.Tiles, Editor.Get<Bitmap[]>(map, "tiles"));

				Pick(map, 0x90);
				editor.ClickMap(10, 10);
				Assert.Equal(0x90, editor.Display.ReadBlock(10, 10));

				editor.SaveAndReopen();
				Assert.Equal(0x90, editor.Levels[0].ReadBlock(10, 10));
			}
		}

		[Fact]
		public void PickingTakesTheTileDrawnUnderTheMouse()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				MapEdit map = editor.Get<MapEdit>("mapEdit1");
				PictureBox box = Editor.Get<PictureBox>(map, "pictureBoxTiles");
				using (Bitmap drawn = new Bitmap(box.ClientSize.Width, box.ClientSize.Height))
				using (Graphics g = Graphics.FromImage(drawn))
				{
					// The Paint handler is called straight into an off-screen bitmap, so the
					// colour read back is what the panel draws for tile 0x10.
					Invoke(map, "pictureBoxTiles_Paint", new PaintEventArgs(g, box.ClientRectangle));
					Point cell = Inside(box, 0x10);
					Assert.Equal(Color.FromArgb(219, 43, 0).ToArgb(), drawn.GetPixel(cell.X, cell.Y).ToArgb());
				}
				Pick(map, 0x10);
				Assert.Equal(0x10, map.GetCurrentTile());
				// 0xFF is the bottom-right cell, in the last row and column of the sheet.
				Pick(map, 0xFF);
				Assert.Equal(0xFF, map.GetCurrentTile());
			}
		}

		[Fact]
		public void ACageTileMovesTheCageOnlyOnCageLevels()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMap");
				MapEdit map = editor.Get<MapEdit>("mapEdit1");
				Pick(map, 0x20);
				editor.ClickMap(3, 9);
				// On level 1 the cage tile is written as block 0x10.
				Assert.Equal(0x10, editor.Levels[0].ReadBlock(3, 9));

				editor.Get<NumericUpDown>("numericUpDown1").Value = 9;
				editor.ClickMap(3, 9);
				// A click on the left wall column leaves the cage where it is.
				editor.ClickMap(-1, 9);
				Level level = editor.Levels[8];
				Assert.Equal(0x60, level.ReadBlock(3, 9));
				// Level 9's cage block 0x60 started at (8,8); the click at (3,9) moved it there
				// and left 0x10 in its old cell.
				Assert.Equal(0x10, level.ReadBlock(8, 8));

				editor.SaveAndReopen();
				Assert.Equal(0x60, level.ReadBlock(3, 9));
				Assert.Equal(0x10, level.ReadBlock(8, 8));
			}
		}

		static void Pick(MapEdit map, int tile)
		{
			Point cell = Inside(Editor.Get<PictureBox>(map, "pictureBoxTiles"), tile);
			Invoke(map, "pictureBoxTiles_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X, cell.Y, 0));
		}

		/// <summary>
		/// For tile 0x90 on a 256 by 256 box, column 0x90 &amp; 15 = 0 and row 0x90 &gt;&gt; 4 = 9
		/// give the point (0 + 4, 144 + 4) = (4, 148).
		/// </summary>
		static Point Inside(PictureBox box, int tile)
		{
			int width = box.ClientSize.Width, height = box.ClientSize.Height;
			// A point in the tile's top-left quarter.
			return new Point((tile & 15) * width / 16 + width / 64, (tile >> 4) * height / 16 + height / 64);
		}

		static void Invoke(MapEdit map, string handler, System.EventArgs e)
		{
			typeof(MapEdit).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { map, e });
		}
	}
}
