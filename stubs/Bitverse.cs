// Stand-in for Bitverse.Unity.Gui, the host's GUI controls, which are not rebuilt: a control tree
// with the members the menus call, and a click that the host fires.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bitverse.Unity.Gui
{
	public class MouseEventArgs : EventArgs
	{
	}

	public class BitControl
	{
		public string name;
		public BitControl parent;
		public List<BitControl> controls = new List<BitControl>();
		public bool Enabled = true;
		public bool Visible = true;
		public string Text = string.Empty;
		public Texture Image;
		public Color Color = new Color(1, 1, 1, 1);
		public object Data;
		public string StyleName = string.Empty;
		public bool playSound;

		public event EventHandler<MouseEventArgs> MouseClick;

		// The scene is not written: a control that it would hold is added empty the first time its
		// name is looked up.
		public BitControl FindControl(string controlName)
		{
			BitControl c = controls.Find(x => x.name == controlName);

			if(c == null)
			{
				c = new BitControl { name = controlName, parent = this };
				controls.Add(c);
			}

			return c;
		}

		public void SetColor(Color color)
		{
			Color = color;
		}

		// The host's click: a control that is hidden or disabled, or lies in one that is, takes none.
		public bool Click()
		{
			for(BitControl c = this; c != null; c = c.parent)
			{
				if(!c.Visible || !c.Enabled)	return false;
			}

			if(MouseClick != null)	MouseClick(this, new MouseEventArgs());
			return true;
		}
	}
}
