/*
 * Opens the mirrors panel and checks that it loads the level's mirror positions, time to live,
 * drop schedule and drop monsters. It then edits these from both the panel and the map and reads
 * them back after a save and reopen.
 */
using System.Windows.Forms;
using Xunit;

namespace SKEdit.Tests
{
	public class MirrorTests
	{
		[Fact]
		public void TheMirrorsPanelEditsMirrorsAndDrops()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMirrors");
				MirrorEditMain panel = editor.Get<MirrorEditMain>("mirrorEditMain1");
				Level level = editor.Levels[0];
				Assert.True(panel.Visible);
				Assert.Equal(level.GetMonsterTTL(), (int)Box(panel, "numericUpDownTTL").Value);
				// The mirrors are generators 1 and 2, which the test image places at (4,3) and
				// (9,3).
				Assert.Equal(new[] { 4, 3, 9, 3 }, new[] { (int)Box(panel, "numericUpDownMirrorAX").Value, (int)Box(panel, "numericUpDownMirrorAY").Value, (int)Box(panel, "numericUpDownMirrorBX").Value, (int)Box(panel, "numericUpDownMirrorBY").Value });
				Assert.Equal(TestImage.ScheduleB[5], (byte)Box(panel, "numericUpDownScheduleB5").Value);
				Assert.Equal(TestImage.DropMonstersA[4], (byte)Box(panel, "numericUpDownMonsterA4").Value);

				// Mirror A moved in the panel moves on the map; mirror B dragged on the map moves in
				// the panel.
				Box(panel, "numericUpDownMirrorAX").Value = 2;
				Assert.Equal(5, editor.Display.ReadBlock(2, 3));
				editor.Drag(9, 3, 10, 8);
				Assert.Equal(new[] { 10, 8 }, new[] { (int)Box(panel, "numericUpDownMirrorBX").Value, (int)Box(panel, "numericUpDownMirrorBY").Value });

				Box(panel, "numericUpDownTTL").Value = 200;
				Box(panel, "numericUpDownScheduleB3").Value = 77;
				Box(panel, "numericUpDownMonsterA2").Value = 0x70;
				// The preview shows the display's own sprite object for code 0x70, not a copy of
				// it.
				Assert.Same(editor.Display.Sprites[0x70], Editor.Get<PictureBox>(panel, "pictureBoxMonsterA2").Image);

				editor.SaveAndReopen();
				Assert.Equal(new[] { 2, 3, 10, 8 }, new[] { level.Generator1X, level.Generator1Y, level.Generator2X, level.Generator2Y });
				Assert.Equal(200, level.GetMonsterTTL());
				Assert.Equal(77, level.DropScheduleB[3]);
				Assert.Equal(0x70, level.DropMonstersA[2]);
				// Schedule A was never edited, so it must come back byte for byte.
				Assert.Equal(TestImage.ScheduleA, level.DropScheduleA);
			}
		}

		/// <summary>
		/// Shorthand for a private NumericUpDown of the panel, found by its field name.
		/// </summary>
		static NumericUpDown Box(MirrorEditMain panel, string name)
		{
			return Editor.Get<NumericUpDown>(panel, name);
		}
	}
}
