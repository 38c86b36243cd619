/*
 * Public option enums for the menu control, plus two internal declarations. Members take the
 * default numbering from 0 in declaration order, and the tests rely on this when they cast numbers
 * just past either end to get values that setters and generators refuse.
 */
using System;

namespace Norsarex.WebMenu.Core {
	//=============================================================
	// Enums 

	public enum BehaviorConstants {
		None,
		MixedScript
	}
	/// <summary>
	/// Only 0 and 1 are members. A menu with no user agent reports -1 as its detected browser.
	/// </summary>
	public enum GenerateConstants {
		BasicHTML,
		ModernDHTML
	}
	public enum PopupModeConstants {
		Horizontal,
		Vertical
	}
	public enum DocTypeConstants {
		None,
		HTML401Quirks,
		HTML401Transitional,
		HTML401Strict,
		XHTML10Transitional,
		XHTML10Strict,
		HTML5
	}
	public enum DisplayModeConstants {
		None,
		Horizontal,
		Vertical
	}
	public enum StyleConstants {
		Normal,
		Divider
	}
	public enum DisplayStyleConstants {
		Normal,
		TabStrip
	}
	public enum AbsoluteDockStateConstants {
		UnDocked,
		Top,
		Bottom
	}
	public enum EffectConstants {
		None,
		Fade,
		Pixelate,
		Scroll,
		DiagonalWipe
	}
	public enum AccessorModifierConstants {
		None,
		Alt,
		Ctrl,
		Shift,
		AltCtrl,
		AltCtrlShift,
		AltShift,
		CtrlShift
	}

	internal delegate Boolean StringPairValidator(String first, String second, ref UInt32 result);

	internal enum ServerEventsConstants {
		Automatic,
		Enabled,
		Disabled
	}
}
