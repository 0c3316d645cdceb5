/*
 * Keeps a static, process-wide table of encrypted key values and their dates.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelreRo.Common.Forms;
using TelreRo.TrainingManager.DAL;


namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for KeyData.
	/// </summary>
	public static partial class KeyData
	{
		private static Hashtable encryptedKeyDates = new Hashtable();
		private static void addKeyDate(string encryptedKeyValue, DateTime keyDate)
		{
			// Duplicates keep the first date, since Hashtable.Add throws on an existing key.
			if (encryptedKeyDates.ContainsKey(encryptedKeyValue) == false)
			{
				encryptedKeyDates.Add(encryptedKeyValue, keyDate);
			}
		}
	}
}
