/*
 * Drives the level options panel through Editor, changing Dana, door, key, flags and theme, and
 * checks that each change survives a save and reopen. A second test checks that the door-and-key
 * checkbox is stored per level.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SKEdit.Tests
{
	public class LevelOptionsTests
	{
		[Fact]
		public void LevelOptionsReadBackAfterSaving()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonOptions");
				LevelSettings settings = editor.Get<LevelSettings>("levelSettings1");
				Level level = editor.Levels[0];
				Assert.True(settings.Visible);

				// Dana and the door dragged on the map, the key and flags set in the panel.
				editor.Drag(2, 11, 3, 12);
				// Moves the door from (12,2), where the test image puts it, to (13,4).
				editor.Drag(12, 2, 13, 4);
				Assert.Equal(3, (int)Editor.Get<NumericUpDown>(settings, "numericUpDownDanaX").Value);
				Editor.Get<NumericUpDown>(settings, "numericUpDownKeyX").Value = 6;
				Editor.Get<NumericUpDown>(settings, "numericUpDownKeyY").Value = 9;
				Editor.Get<CheckBox>(settings, "checkBoxKeyCovered").Checked = false;
				Editor.Get<CheckBox>(settings, "checkBoxKeyHidden").Checked = true;
				Editor.Get<NumericUpDown>(settings, "numericUpDown1").Value = 9;
				Editor.Get<NumericUpDown>(settings, "numericUpDownTheme").Value = 1;

				// The timer reloads the graphics from theme page 1, where tile 0x20 is colour 2.
				Stopwatch wait = Stopwatch.StartNew();
				// The loop stops at the first pass that sees theme 1 or after 5000 ms, and in the
				// second case the colour check below fails.
				while (editor.Display.Theme != 1 && wait.ElapsedMilliseconds < 5000)
					Application.DoEvents();
				Assert.Equal(Color.FromArgb(79, 223, 75).ToArgb(), editor.Display.Tiles[0x10].GetPixel(0, 0).ToArgb());

				editor.SaveAndReopen();
				// level was taken before reopening, so these checks pass only if reopening refills
				// the same Level objects.
				Assert.Equal(new[] { 3, 12, 13, 4, 6, 9 }, new[] { level.DanaX, level.DanaY, level.DoorX, level.DoorY, level.KeyX, level.KeyY });
				Assert.True(level.Dorky);
				Assert.False(level.KeyCovered);
				Assert.True(level.KeyHidden);
				Assert.Equal(9, level.UnknownData[1] & 0x0F);
				Assert.Equal(1, level.Theme);
			}
		}

		[Fact]
		public void ALevelWithoutDoorAndKeySavesAsOne()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonOptions");
				Editor.Get<CheckBox>(editor.Get<LevelSettings>("levelSettings1"), "checkBox1").Checked = false;

				editor.SaveAndReopen();
				Assert.False(editor.Levels[0].Dorky);
				// Level 2 was never touched, so its flag still reads true.
				Assert.True(editor.Levels[1].Dorky);
			}
		}
	}
}
