/*
 * Builds a device-bound key string. The digits of the hyphen-free device identifier are summed
 * into a seed, the identifier is cut or padded to 32 characters, and the seed decides which
 * positions take identifier characters and which take characters from a fixed string.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

using UnityEngine;

public class PPSimpleEncrypt
{
	#region Privates ------------------------------------------------------------------------
    /// <summary>
    /// DeviceID 
    /// </summary>
    /// <returns></returns>
	public static string GetCryptKeyString ()
	{
		string eKey = "01234567890123456789012345678901";
		string fullKey = "REPLACE_WITH_KEY_MATERIAL_OF_32_CHARS_MIN!"; 

		string devicdID = SystemInfo.deviceUniqueIdentifier;
		devicdID = devicdID.Replace("-", string.Empty);
		
		int seed = 0;
		for(int i = 0; i < devicdID.Length; i++)
		{
			string confirmNumeric = devicdID.Substring(i, 1);
			int isNumeric = 0;
			if(int.TryParse(confirmNumeric, out isNumeric) == true)
				seed += Convert.ToInt32(devicdID.Substring(i, 1));
		}
		
		if(devicdID.Length > 32)
		{
			// The offset stays between 0 and length minus 33, so the 32-character cut always fits.
			seed = seed % (devicdID.Length - 32);
			devicdID = devicdID.Substring(seed, 32);
		}
		else if(devicdID.Length < 32)
		{
			devicdID += fullKey.Substring(0, 32 - devicdID.Length); 
		}
					
		//숫자등이 겹치지 않도록 조합.
		string key = string.Empty;
		seed = seed % 3;
		// A remainder of 0 becomes 3, so the step is 1, 2 or 3. With step 2, the even positions
		// come from the identifier.
		if(seed == 0) seed = 3;

		for(int i = 0; i < eKey.Length; ++i)
		{			
			if(i % seed == 0)		key += devicdID.Substring(i, 1);
			else 				key += fullKey.Substring(i, 1);	
		}

		return key;	
	}
	
	#endregion
}
