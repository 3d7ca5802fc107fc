using System;
using System.Reflection;
using System.Windows.Forms;

namespace SKEdit.Tests
{
	/// <summary>
	/// Drives Form1 as a user does: its own menu items, buttons, panels and map, reached by
	/// reflection since they are private. File dialogs are answered by a timer that ticks inside
	/// their modal loop.
	/// </summary>
	class Editor : IDisposable
	{
		public readonly Form1 Form;

		public Editor()
		{
			Form = new Form1();
			Form.Show();
			Application.DoEvents();
		}

		/// <summary>
		/// A main window with the made-up image opened through File > Open.
		/// </summary>
		public static Editor WithTestImage()
		{
			Editor editor = new Editor();
			editor.Open(TestImage.Write(TestImage.Build()));
			return editor;
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		public T Get<T>(string field)
		{
			return Get<T>(Form, field);
		}

		public Level[] Levels { get { return Get<Level[]>("levels"); } }
		public string Log { get { return Get<RichTextBox>("richTextBox1").Text; } }
		public SKLevelDisplayControl Display { get { return Get<SKLevelDisplayControl>("skLevelDisplayControl1"); } }

		public void Click(string button)
		{
			Get<Button>(button).PerformClick();
		}

		public void Open(string path)
		{
			Answer(Get<MenuItem>("menuItem2"), "Open", path);
		}

		public void Save(string path)
		{
			Answer(Get<MenuItem>("menuItem4"), "Save", path);
		}

		/// <summary>
		/// Clicks the menu item, then, in the dialog it shows, types the path beside "File name"
		/// and presses the button; a message box after it is closed with OK. Returns whether a
		/// dialog came up.
		/// </summary>
		public bool Answer(MenuItem item, string button, string path)
		{
			bool shown = false;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms)
				{
					if (dialog == Form)
						continue;
					shown = true;
					Control name = Find(dialog, "File name:");
					if (name != null)
					{
						foreach (Control c in dialog.Controls)
							if (c is ComboBox && c.Top == name.Top)
								c.Text = path;
						((Button)Find(dialog, button)).PerformClick();
					}
					else
						((Button)Find(dialog, "OK")).PerformClick();
					return;
				}
			};
			timer.Start();
			item.PerformClick();
			timer.Dispose();
			return shown;
		}

		static Control Find(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
				if (c.Text == text)
					return c;
			return null;
		}

		/// <summary>
		/// Presses, drags and releases the mouse on the map, from cell to cell, at the centre of
		/// each cell (cell x = e.X * 17 / width - 1, y = e.Y * 14 / height).
		/// </summary>
		public void Drag(int fromX, int fromY, int toX, int toY)
		{
			Mouse("skLevelDisplayControl1_MouseDown", fromX, fromY);
			Mouse("skLevelDisplayControl1_MouseMove", toX, toY);
			Mouse("skLevelDisplayControl1_MouseUp", toX, toY);
		}

		public void ClickMap(int x, int y)
		{
			Mouse("skLevelDisplayControl1_MouseDown", x, y);
			Mouse("skLevelDisplayControl1_MouseUp", x, y);
		}

		void Mouse(string handler, int x, int y)
		{
			int width = Display.ClientRectangle.Width, height = Display.ClientRectangle.Height;
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (x + 1) * width / 17 + width / 34, y * height / 14 + height / 28, 0);
			typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Display, e });
		}

		/// <summary>
		/// Saves to a new file and opens that file again, as a user checks the saved edits.
		/// </summary>
		public string SaveAndReopen()
		{
			string path = TestImage.NewPath();
			Save(path);
			Open(path);
			return path;
		}

		public void Dispose()
		{
			Get<System.Timers.Timer>("timer1").Stop();
			Form.Dispose();
		}
	}
}
