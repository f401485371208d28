/*
 * Two dialog modes numbered from one, so the default value zero matches neither of them.
 */
using UnityEngine;

namespace NativeDialogModes{
public enum eModes
	{
		WEBVIEW_DIALOG_MODE = 1,
		FAST_APP_SWITCH_SHARE_DIALOG = 2
	}
}
