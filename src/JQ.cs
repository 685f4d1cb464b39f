using System;
using Bitverse.Unity.Gui;

public static class JQ
{
	/// <summary>
	/// Fades a control in (to > 0) or out. The text host draws no frames, so the end state is
	/// shown at once and done, when given, is called.
	/// </summary>
	public static void Fade(BitControl control, float from, float to, float seconds, Action done)
	{
		control.Visible = to > 0;

		if(done != null)	done();
	}
}
