/*
 * Exercises MonsterList and its MonsterEdit on the test image. It covers picking and moving a
 * monster on the map, and how the count spinner enables slots and keeps a valid slot picked. It
 * also checks that switching slots does not rewrite a monster's code, and that a detached editor
 * leaves its last monster alone.
 */
using System.Windows.Forms;
using Xunit;

namespace SKEdit.Tests
{
	public class MonsterTests
	{
		[Fact]
		public void TheMonstersPanelEditsTheLevelsMonsters()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMonsters");
				MonsterList list = editor.Get<MonsterList>("monsterList1");
				MonsterEdit edit = Editor.Get<MonsterEdit>(list, "monsterEdit1");
				Level level = editor.Levels[0];
				Assert.True(list.Visible);
				// Level 1 of the test image lists three monsters.
				Assert.Equal(3, (int)Editor.Get<NumericUpDown>(list, "numericUpDownCount").Value);
				Assert.Same(level.MonsterData[0], edit.CurrentMonster);

				// Clicking the third monster on the map picks it in the panel; dragging moves it.
				editor.Drag(10, 9, 12, 6);
				// The drag starts on monster 2's cell (10,9), so that slot becomes the current
				// one.
				Assert.Same(level.MonsterData[2], edit.CurrentMonster);
				Assert.Equal(new[] { 12, 6 }, new[] { level.MonsterData[2].X, level.MonsterData[2].Y });
				Editor.Get<NumericUpDown>(edit, "numericUpDownX").Value = 13;
				Editor.Get<NumericUpDown>(edit, "numericUpDownIndex").Value = 0x68;
				// The display reflects the X change before any save.
				Assert.Equal(13, editor.Display.GetMonsters()[2].X);

				editor.SaveAndReopen();
				Assert.Equal(new[] { 13, 6, 0x68 }, new[] { level.MonsterData[2].X, level.MonsterData[2].Y, level.MonsterData[2].Index });
			}
		}

		[Fact]
		public void TheCountEnablesTheFirstSlotsAndDisablesTheRest()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMonsters");
				MonsterList list = editor.Get<MonsterList>("monsterList1");
				NumericUpDown count = Editor.Get<NumericUpDown>(list, "numericUpDownCount");
				MonsterEdit edit = Editor.Get<MonsterEdit>(list, "monsterEdit1");
				Monster[] monsters = editor.Levels[0].MonsterData;

				count.Value = 4;
				// Slot 3 is enabled although the image listed only three monsters, while slot 4
				// stays off.
				Assert.Equal(new[] { true, true, true, true, false }, new[] { monsters[0].Enabled, monsters[1].Enabled, monsters[2].Enabled, monsters[3].Enabled, monsters[4].Enabled });
				// Picking the last monster, then lowering the count, leaves the last one left picked.
				list.SetMonster(3);
				Assert.Same(monsters[3], edit.CurrentMonster);
				count.Value = 2;
				Assert.False(monsters[2].Enabled);
				// Maximum drops from 4 to 2, clamping the spinner from 4 to 2 and loading
				// monsters[1].
				Assert.Same(monsters[1], edit.CurrentMonster);
				count.Value = 0;
				Assert.False(monsters[0].Enabled);
				// Count 0 greys out the editor but keeps slot 0 loaded.
				Assert.False(edit.Enabled);

				// Another level shows the count Form1 found for it.
				editor.Get<NumericUpDown>("numericUpDown1").Value = 2;
				// Every level but the first in the test image lists two monsters, 0x68 and 0x50.
				Assert.Equal(2, (int)count.Value);
				Assert.True(edit.Enabled);
			}
		}

		[Fact]
		public void ShowingAMonsterKeepsItsCode()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMonsters");
				MonsterList list = editor.Get<MonsterList>("monsterList1");
				NumericUpDown index = Editor.Get<NumericUpDown>(Editor.Get<MonsterEdit>(list, "monsterEdit1"), "numericUpDownIndex");
				Monster[] monsters = editor.Levels[0].MonsterData;
				index.Value = 0x4F;
				list.SetMonster(1);
				index.Value = 0x50;

				// A Ghost at speed 3, then a DemonsHead at speed 0, whose speed box tops out at 2.
				list.SetMonster(0);
				list.SetMonster(1);
				// Each switch refills the editor's boxes, and any write-back during that refill
				// would change a code checked here.
				Assert.Equal(new byte[] { 0x4F, 0x50 }, new[] { monsters[0].Index, monsters[1].Index });
			}
		}

		[Fact]
		public void AnEditorWithNoMonsterIgnoresDirectionWallAndSpeed()
		{
			using (Editor editor = Editor.WithTestImage())
			{
				editor.Click("buttonMonsters");
				MonsterEdit edit = Editor.Get<MonsterEdit>(editor.Get<MonsterList>("monsterList1"), "monsterEdit1");
				Monster spark = edit.CurrentMonster;
				Editor.Get<NumericUpDown>(edit, "numericUpDownIndex").Value = 0x28;
				// spark is slot 0, now with code 0x28; after detaching, none of the edits below
				// may reach it.
				edit.CurrentMonster = null;

				Editor.Get<ComboBox>(edit, "comboBoxDirection").SelectedItem = "Right";
				Editor.Get<ComboBox>(edit, "comboBoxWall").SelectedItem = "Down";
				Editor.Get<NumericUpDown>(edit, "numericUpDownSpeed").Value = 1;
				Assert.Equal(0x28, spark.Index);
			}
		}
	}
}
