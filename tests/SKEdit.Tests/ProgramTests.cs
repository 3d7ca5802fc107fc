/*
 * Covers the main window's life: its state before any file and opening the test image with every
 * kind of level data read back. It also covers rejecting a bad header or size and switching levels
 * so all panels follow. The rest checks saving to a larger file that reopens with the same data,
 * Save with nothing open, and Exit.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SKEdit.Tests
{
	public class ProgramTests
	{
		[Fact]
		public void StartShowsTheMainWindow()
		{
			using (Editor editor = new Editor())
			{
				Assert.True(editor.Form.Visible);
				MenuItem file = editor.Form.Menu.MenuItems[0];
				Assert.Equal("File", file.Text);
				Assert.Equal(new[] { "Open", "Save", "Exit" }, new[] { file.MenuItems[0].Text, file.MenuItems[1].Text, file.MenuItems[2].Text });
				Assert.True(editor.Display.Visible);
				// Before a file is opened, the level spinner and the editing group are disabled.
				Assert.False(editor.Get<NumericUpDown>("numericUpDown1").Enabled);
				Assert.False(editor.Get<GroupBox>("groupBox3").Enabled);
				Assert.Equal("", editor.Log);
			}
		}

		[Fact]
		public void OpenReadsAnOriginalLayoutImage()
		{
			using (Editor editor = Editor.WithTestImage())
			{

				Assert.Contains("File successfully opened.", editor.Log);
				Assert.True(editor.Get<GroupBox>("groupBox3").Enabled);
				Assert.True(editor.Get<NumericUpDown>("numericUpDown1").Enabled);
				Level level = editor.Levels[0];
				Assert.Same(level, editor.Display.Level);
				// These are level 1's header values in the test image: Dana (2,11), door (12,2),
				// key (5,10), and generators (4,3) and (9,3).
				Assert.Equal(new[] { 2, 11, 12, 2, 5, 10, 4, 3, 9, 3 }, new[] { level.DanaX, level.DanaY, level.DoorX, level.DoorY, level.KeyX, level.KeyY, level.Generator1X, level.Generator1Y, level.Generator2X, level.Generator2Y });
				Assert.True(level.Dorky);
				Assert.True(level.KeyCovered);
				Assert.False(level.KeyHidden);
				Assert.Equal(0, level.Theme);
				Assert.Equal(0x90, level.ReadBlock(7, 6));
				// The 0xF8 run from level 1's tile stream fills three cells along row 3.
				Assert.Equal(new byte[] { 0xF8, 0xF8, 0xF8 }, new[] { level.ReadBlock(5, 3), level.ReadBlock(6, 3), level.ReadBlock(7, 3) });
				Assert.Equal(0x90, level.ReadBlock(3, 2));
				// (3,2) and (8,4) come from level 1's bitmaps, not its tile stream.
				Assert.Equal(0xF8, level.ReadBlock(8, 4));
				Assert.Equal(0x60, editor.Levels[8].ReadBlock(8, 8));
				Assert.Equal(new byte[] { 0x34, 0x50, 0x78 }, new[] { level.MonsterData[0].Index, level.MonsterData[1].Index, level.MonsterData[2].Index });
				Assert.Equal(new[] { 6, 7 }, new[] { level.MonsterData[1].X, level.MonsterData[1].Y });
				// Only three monsters are listed, so slot 3 is off.
				Assert.False(level.MonsterData[3].Enabled);
				Assert.Equal(TestImage.ScheduleB, level.DropScheduleB);
				Assert.Equal(TestImage.DropMonstersA, level.DropMonstersA);
				// Block 0x10 is drawn from the image's own graphics: tile 0x20 in colour 3, 0x16.
				Assert.Equal(Color.FromArgb(219, 43, 0).ToArgb(), editor.Display.Tiles[0x10].GetPixel(0, 0).ToArgb());
			}
		}

		[Fact]
		public void OpenRejectsABadHeaderAndABadSize()
		{
			byte[] noHeader = TestImage.Build();
			// Changing the first header byte is enough to get the bad-format message.
			noHeader[0] = (byte)'X';
			using (Editor editor = new Editor())
			{
				editor.Open(TestImage.Write(noHeader));
				Assert.Contains("Bad format!\nError reading file", editor.Log);

				byte[] tooShort = TestImage.Build();
				// Keeps the header but cuts the image to 0x10000 bytes, under the 0x10010 bytes
				// the test image has.
				System.Array.Resize(ref tooShort, 0x10000);
				editor.Open(TestImage.Write(tooShort));
				Assert.Contains("Bad rom size!\nError reading file", editor.Log);
				// With no good file ever read, editing stays disabled.
				Assert.False(editor.Get<GroupBox>("groupBox3").Enabled);
			}
			// After a good image, a bad one leaves the good one in use.
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Open(TestImage.Write(noHeader));
				editor.Get<NumericUpDown>("numericUpDown1").Value = 2;
				// The good image's levels stay loaded, and the level spinner still switches
				// between them.
				Assert.Same(editor.Levels[1], editor.Display.Level);
			}
		}

		[Fact]
		public void TheLevelBoxShowsAnotherLevel()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Get<NumericUpDown>("numericUpDown1").Value = 5;

				Level level = editor.Levels[4];
				Assert.Same(level, editor.Display.Level);
				// Level 5 is i = 4 in the test image's loop, so Dana is at (4 % 14, 12).
				Assert.Equal(new[] { 4, 12 }, new[] { level.DanaX, level.DanaY });
				Assert.Same(level, editor.Get<LevelSettings>("levelSettings1").Level);
				Assert.Same(level, editor.Get<MirrorEditMain>("mirrorEditMain1").Level);
				// Every panel follows the spinner: settings and mirrors get the Level itself, and
				// the monster list gets its very array.
				Assert.Same(level.MonsterData, editor.Get<MonsterList>("monsterList1").Monsters);
				Assert.Equal(4, (int)Editor.Get<NumericUpDown>(editor.Get<LevelSettings>("levelSettings1"), "numericUpDownDanaX").Value);
			}
		}

		[Fact]
		public void SaveWritesTheWidenedImageThatOpenReadsBack()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMonsters");
				// Moves level 1's second monster from (6,7) to (9,11) on the map.
				editor.Drag(6, 7, 9, 11);
				string path = editor.SaveAndReopen();

				Assert.Contains("File succesfully saved.", editor.Log);
				// The saved file is 0x18010 bytes, larger than the 0x10010-byte image that was
				// opened.
				Assert.Equal(0x18010, new FileInfo(path).Length);
				Level level = editor.Levels[0];
				Assert.Equal(new[] { 9, 11 }, new[] { level.MonsterData[1].X, level.MonsterData[1].Y });
				Assert.Equal(new[] { 2, 11, 12, 2, 5, 10 }, new[] { level.DanaX, level.DanaY, level.DoorX, level.DoorY, level.KeyX, level.KeyY });
				Assert.Equal(0x90, level.ReadBlock(7, 6));
				Assert.Equal(0x60, editor.Levels[8].ReadBlock(8, 8));
			}
		}

		[Fact]
		public void SaveBeforeOpenDoesNothing()
		{
			using (Editor editor = new Editor())
			{
				// No dialog appears, so Answer returns false and nothing is logged.
				Assert.False(editor.Answer(editor.Get<MenuItem>("menuItem4"), "Save", TestImage.NewPath()));
				Assert.Equal("", editor.Log);
			}
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			using (Editor editor = new Editor())
			{
				editor.Get<MenuItem>("menuItem3").PerformClick();
				// Exit leaves the form disposed, not just hidden.
				Assert.True(editor.Form.IsDisposed);
			}
		}
	}
}
