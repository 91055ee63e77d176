/*
 * Holds localized strings in a static dictionary keyed by StringIDs. InitializeDictionary fills it
 * from native skin strings over one ID range, and the GetLangString overloads read it afterwards,
 * falling back to a caller default or an empty string.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GarmeNo
{
	[ComVisibleAttribute(false)]
	internal class LanguageSettings
	{

		private static Dictionary<StringIDs, string> localDict;
		private static bool dictLoaded;

		public static bool DictLoaded {
			get { return dictLoaded; }
			set { dictLoaded = value; }
		}

		static LanguageSettings() {
			dictLoaded = false;
			localDict = new Dictionary<StringIDs, string>();
		}

		public static void InitializeDictionary() {
			IntPtr tempBuffer = IntPtr.Zero;
			try {
				// One 150-character native buffer is reused for every ID and freed in the finally
				// block.
				string tempStr = new string('\0',150);
				tempBuffer = InteropHelper.StringToCharPtr(tempStr);
				for(int i = (int)StringIDs.IDS_AVO_MMCAPTION; i <= (int)StringIDs.IDS_AVO_COPYRIGHT; i++) {
					// Only a nonzero return stores a string, so IDs the skin lacks stay absent.
					if(InteropHelper.GetSkinString(i, tempBuffer) != 0) {
						// A later control in the same process loads the same strings again.
						localDict[(StringIDs)i] = InteropHelper.CharPtrToString(tempBuffer);
					}
				}
				dictLoaded = true;
			}
			catch(Exception ex) {
				// A failure shows a native message box and leaves DictLoaded false.
				InteropHelper.NativeMB(ex.Message, 0, "Error in INITDict", IntPtr.Zero);
			}
			finally {
				Marshal.FreeHGlobal(tempBuffer);
			}
		}

		public static string GetLangString(string defStr, StringIDs id) {
			string origString = defStr;
			if(localDict.ContainsKey(id)) {
				defStr = localDict[id];
			}
			// A stored empty or null string also falls back to the default.
			if(defStr == "" || defStr == null) {
				defStr = origString;
			}
			return defStr;
		}

		public static string GetLangString(StringIDs id) {
			string result = "";
			if(localDict.ContainsKey(id)) {
				result = localDict[id];
			}
			return result;
		}
	}
}
