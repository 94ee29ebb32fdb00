/*
 * Maps a text command string to a font look, and falls back to the caller's default when nothing
 * matches.
 */
using UnityEngine;


public static class TextManagerUtil {
	public static TextManager.eFONT_LOOK GetFontLook(this string cmdText, TextManager.eFONT_LOOK defaltvalue = TextManager.eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE) {

		TextManager.eFONT_LOOK _ret = defaltvalue;

		// A "CLT=" command is stripped (Replace removes every occurrence) and looked up by name;
		// the first match takes column 0 of the look table.
		if (cmdText.ToString().StartsWith("CLT=")) {
			cmdText = cmdText.Replace("CLT=", "");
			for (int i = 0; i < TextManager.Wrd_CltTypeChkTbl.Length; i++) {
				if (TextManager.Wrd_CltTypeChkTbl[i] == cmdText) {
					int colorNo = 0;
					_ret = TextManager.Wrd_CltTypeNoTbl_[i,colorNo];
					break;
				}
			}
		}

		// Runs on the stripped text too, so "CLT=cltAGREE" ends as AGREE whatever the table gave;
		// unlisted names keep the current value.
		switch (cmdText.ToString()) {
		case "cltAGREE":
			_ret = TextManager.eFONT_LOOK.eFONT_LOOK_T_AGREE;
			break;
		case "cltMIND":
			_ret = TextManager.eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MIND;
			break;
		case "cltWEAK":
			_ret = TextManager.eFONT_LOOK.eFONT_LOOK_T_WEAK;
			break;
		case "cltNORMAL":
		case "cltSTRONG":
		case "fontNORMAL":
		case "fontWEAK":
		case "fontAGREE":
		case "size":
		default:
			break;
		}
		return _ret;
	}

}
