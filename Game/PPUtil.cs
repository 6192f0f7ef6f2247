/*
 * Static helpers for a Unity game: save-file persistence, text lookup and Korean particle choice,
 * game-calendar math, and building UI objects under the scene's "Anchor" object. Saving turns an
 * ArrayList into XML. While encryption is on, it writes that XML DES-encrypted to
 * persistentDataPath/Documents and also keeps the plain XML in PlayerPrefs under the same name.
 * Loading decrypts the file, falls back to that PlayerPrefs copy when the file is empty, and
 * deserializes the XML. The cipher is built lazily by CreateCryptKey from the device identifier
 * and cached in static fields shared by Load and Save, so whichever runs first creates it.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

public class PPUtil
{
	/// <summary>
	/// Subfolder of Application.persistentDataPath that holds every save file; GetDocumentsPath
	/// appends it and CheckDocumentsDirectory creates it.
	/// </summary>
	private const string documentDirectoryName = "Documents";
	/// <summary>
	/// Shared DES provider whose Key and IV come from CreateCryptKey; SerializeEncryptObject and
	/// LoadXmlFromEncryptFile take it as their algorithm.
	/// </summary>
	private static DESCryptoServiceProvider mCryptoProvider;

	private readonly static string SECRET_KEY = "SECRET_KEY_PLACEHOLDER";
	private readonly static string DUMMY_SECRET_KEY = "DUMMY_KEY_PLACEHOLDER";

	/// <summary>
	/// Set by CreateCryptKey; Load and Save check it so the key is derived once per process rather
	/// than on every call.
	/// </summary>
	private static bool isKeyCreated = false;

	/// <summary>
	/// Chooses between the encrypted save path (file plus PlayerPrefs copy) and the plain XML file
	/// path in both Load and Save.
	/// </summary>
	private static bool IS_GAMESAVEDATA_USE_ENCRYPT = true;

	/// <summary>
	/// Derives an 8-byte DES key from SystemInfo.deviceUniqueIdentifier, so a save written on one
	/// device decrypts only where the identifier yields the same string.
	/// </summary>
	public static void CreateCryptKey()
	{
		string	key		= "01234567890123456789012345678901";
		string	dummy	= "KEY_PADDING_PLACEHOLDER_000000000000000000";

		string	uuid;

		uuid = SystemInfo.deviceUniqueIdentifier;
		// Dashes are removed so the identifier is read as one run of characters before the digit
		// sum and the 32-character cut.
		uuid = uuid.Replace("-", string.Empty);

		int		cnt = 0;
		// Adds up every decimal digit of the identifier; hex letters fail TryParse and add 0, so
		// "a1b9" sums to 10.
		for (int i = 0; i < uuid.Length; i++)
		{
			int tmp = 0;
			int.TryParse(uuid.Substring(i, 1), out tmp);
			cnt += tmp;
		}

		// Normalises the identifier to exactly 32 characters: a longer one gives a 32-character
		// window whose start is the digit sum mod the excess, and a shorter one is padded from the
		// dummy string.
		if (uuid.Length > 32)
		{
			// Example: length 40 and digit sum 47 give 47 % 8 = 7, so the window is characters 7
			// to 38; with length 33 the modulus is 1 and the window always starts at 0.
			cnt %= uuid.Length - 32;
			uuid = uuid.Substring(cnt, 32);
		}
		else if (uuid.Length < 32)
		{
			uuid = uuid + dummy.Substring(0, 32 - uuid.Length);
		}

		string ss = string.Empty;

		// Reduces the running count to a stride of 1, 2 or 3 (a remainder of 0 becomes 3), which
		// decides how many identifier characters reach the key.
		cnt %= 3;

		if (cnt == 0)
			cnt = 3;

		// With stride 2, positions 0, 2, 4, 6 come from the identifier and 1, 3, 5, 7 from the
		// dummy string; with stride 1 every position is from the identifier.
		for (int i = 0; i < 32; i++)
		{
			if (i % cnt == 0)
			{
				ss += uuid.Substring(i, 1);
			}
			else
			{				
				ss += dummy.Substring(i, 1);
			}
		}

		string dkey = @"DDUGNELK#ICNVAEOOB:@@!@#JADFOEOFEOF";

		key = dkey.Substring(0, 1);

		dkey = key.Substring(0, 1);

		if (DUMMY_SECRET_KEY == SECRET_KEY )
			Debug.Log("same key");

		mCryptoProvider = new DESCryptoServiceProvider();
		// DES takes an 8-byte key, so only the first 8 interleaved characters are kept, and the
		// same bytes serve as both Key and IV.
		ss = ss.Substring(0, 8);
		mCryptoProvider.Key = ASCIIEncoding.ASCII.GetBytes(ss);
		mCryptoProvider.IV  = ASCIIEncoding.ASCII.GetBytes(ss);
		isKeyCreated = true;
	}

	public static void TryMemoryClear()
	{

	}

	/// <summary>
	/// Converts the actor's gameDay counter into a year, a 1-based month and a day, using a fixed
	/// 365-day year with no leap days.
	/// </summary>
	public static void GetCurrentDate(ref int year, ref int month, ref int day)
	{
		int[] yearDay = new int[] {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
		year = 1;
		month = 0;
		day = MainGameData.Instance.actor.gameDay;

		while(true)
		{
			// Each pass subtracts a whole month. A negative or zero remainder means the day falls
			// inside that month, so the month is advanced to 1-based and the length added back.
			day = day - yearDay[month];
			// Trace for gameDay 40: 40 - 31 = 9 moves on to index 1, then 9 - 28 = -19 gives month
			// 2 and day -19 + 28 = 9.
			if(day < 0)
			{
				month++;
				day = day + yearDay[month - 1];
				break;
			}
			else if(day == 0)
			{
				month++;
				day = day + yearDay[month - 1];
				break;
			}
			else
			{
				month++;
				// After December the index wraps to 0 and the year advances; gameDay 366 ends as
				// year 2, month 1, day 1.
				if(month == 12)
				{
					year++;
					month = 0;
				}
			}
		}
	}

	/// <summary>
	/// Always reports Korean, whatever the device language.
	/// </summary>
	public static eLocalizeType GetLocalizeLanguageSetting()
	{
		return eLocalizeType.KO;
	}

	/// <summary>
	/// The comment argument is ignored; the result is whatever PPLocalization holds for the key.
	/// </summary>
	public static string NSLocalizedString(string key, string comment = "")
	{
		return PPLocalization.instance.Get(key);
	}

	/// <summary>
	/// Returns the text untouched; only the params overload runs string.Format.
	/// </summary>
	public static string NS( string format )
	{
		return format;
	}

	public static string NS( string format, params object[] args )
	{
		return string.Format( format, args );
	}

	/// <summary>
	/// Casts the raw index to eStat, so numbering follows the enum's underlying values.
	/// </summary>
	public static string GetStatName(int statIndex)
	{
		return GetStatName((eStat)statIndex);
	}

	/// <summary>
	/// Maps each stat to its localized display name; a value not listed falls to default and
	/// returns an empty string.
	/// </summary>
	public static string GetStatName(eStat eStatIndex)
	{
		string strStatName = string.Empty;

		switch(eStatIndex)
		{
		case eStat.aStress:
			strStatName = PPUtil.NSLocalizedString("스트레스", "스탯항목");
			break;
		case eStat.aStamina:    
			strStatName = PPUtil.NSLocalizedString("체력", "스탯항목");
			break;  
		case eStat.aStrength:   
			strStatName = PPUtil.NSLocalizedString("근력", "스탯항목");
			break;  
		case eStat.aIntelligent:    
			strStatName = PPUtil.NSLocalizedString("지능", "스탯항목");
			break;
		case eStat.aGrace:
			strStatName = PPUtil.NSLocalizedString("기품", "스탯항목");
			break;
		case eStat.aCharm:  
			strStatName = PPUtil.NSLocalizedString("매력", "스탯항목");
			break;  
		case eStat.aMorality:   
			strStatName = PPUtil.NSLocalizedString("도덕심", "스탯항목");
			break;  
		case eStat.aSensitivity:    
			strStatName = PPUtil.NSLocalizedString("감수성", "스탯항목");
			break;
		case eStat.aCooking:
			strStatName = PPUtil.NSLocalizedString("요리", "스탯항목");
			break;
		case eStat.aHousework:  
			strStatName = PPUtil.NSLocalizedString("가사", "스탯항목");
			break;  
		case eStat.aManners:    
			strStatName = PPUtil.NSLocalizedString("예의범절", "스탯항목");
			break;  
		case eStat.aArts:   
			strStatName = PPUtil.NSLocalizedString("예술", "스탯항목");
			break;
		case eStat.aConversation:
			strStatName = PPUtil.NSLocalizedString("화술", "스탯항목");
			break;
		case eStat.aMartialArts:    
			strStatName = PPUtil.NSLocalizedString("전투기술", "스탯항목");
			break;  
		case eStat.aCharacter:  
			strStatName = PPUtil.NSLocalizedString("성품", "스탯항목");
			break;
		case eStat.aMartialArtsAssessment : 
			strStatName = PPUtil.NSLocalizedString("무예명성", "스탯항목");
			break;
		case eStat.aHouseworkAssessment:    
			strStatName = PPUtil.NSLocalizedString("가사명성", "스탯항목");
			break;
		case eStat.aSocialityAssessment:    
			strStatName = PPUtil.NSLocalizedString("사교명성", "스탯항목");
			break;
		case eStat.aArtsAssessment: 
			strStatName = PPUtil.NSLocalizedString("예술명성", "스탯항목");
			break;
		case eStat.aAllAssessment:  
			strStatName = PPUtil.NSLocalizedString("모든명성", "스탯항목");
			break;
		default:
			break;
		}

		return strStatName;
	}

	/// <summary>
	/// Maps each event type to its localized display name; types without a case return an empty
	/// string.
	/// </summary>
	public static string GetEventName(eEventType eventType)
	{
		string 	strName = string.Empty;

		switch(eventType)
		{
		case eEventType.MeetMartialRival :
			strName = PPUtil.NSLocalizedString("만남 : 무예라이벌", "이벤트이름");
			break;
		case eEventType.MeetCookingRival :
			strName = PPUtil.NSLocalizedString("만남 : 요리라이벌", "이벤트이름");
			break;
		case eEventType.MeetArtsRival :
			strName = PPUtil.NSLocalizedString("만남 : 예술라이벌", "이벤트이름");
			break;
		case eEventType.MeetDanceRival :
			strName = PPUtil.NSLocalizedString("만남 : 댄스라이벌", "이벤트이름");
			break;
		case eEventType.MeetFortuneTeller :
			strName = PPUtil.NSLocalizedString("만남 : 점쟁이", "이벤트이름");
			break;
		case eEventType.MeetFairy :
			strName = PPUtil.NSLocalizedString("만남 : 요정", "이벤트이름");
			break;
		case eEventType.MeetAngel :
			strName = PPUtil.NSLocalizedString("만남 : 천족", "이벤트이름");
			break;
		case eEventType.MeetDevil :
			strName = PPUtil.NSLocalizedString("만남 : 악마", "이벤트이름");
			break;
		case eEventType.MeetDevil2 :
			strName = PPUtil.NSLocalizedString("만남 : 마족", "이벤트이름");
			break;
		case eEventType.MeetGhost :
			strName = PPUtil.NSLocalizedString("만남 : 귀신", "이벤트이름");
			break;
		case eEventType.MeetMartialGod :
			strName = PPUtil.NSLocalizedString("만남 : 무술신", "이벤트이름");
			break;
		case eEventType.MeetHouseworkGod :
			strName = PPUtil.NSLocalizedString("만남 : 가사신", "이벤트이름");
			break;
		case eEventType.MeetArtsGod :
			strName = PPUtil.NSLocalizedString("만남 : 예술신", "이벤트이름");
			break;
		case eEventType.MeetSocialityGod :
			strName = PPUtil.NSLocalizedString("만남 : 사교신", "이벤트이름");
			break;
		case eEventType.Sick :
			strName = PPUtil.NSLocalizedString("상태이상 : 병", "이벤트이름");
			break;
		case eEventType.Out :
			strName = PPUtil.NSLocalizedString("상태이상 : 가출", "이벤트이름");
			break;
		case eEventType.OverIntelligent :
			strName = PPUtil.NSLocalizedString("상태이상 : 중2병", "이벤트이름");
			break;
		case eEventType.OverCharm :
			strName = PPUtil.NSLocalizedString("상태이상 : 공주병", "이벤트이름");
			break;
		case eEventType.Fat :
			strName = PPUtil.NSLocalizedString("상태이상 : 비만", "이벤트이름");
			break;
		case eEventType.Bad :
			strName = PPUtil.NSLocalizedString("상태이상 : 불량", "이벤트이름");
			break;
		case eEventType.Talk :
			strName = PPUtil.NSLocalizedString("아버지와의 대화", "이벤트이름");
			break;
		case eEventType.Pension :
			strName = PPUtil.NSLocalizedString("이벤트 : 귀족의 연금문서", "이벤트이름");
			break;
		case eEventType.Pendant :
			strName = PPUtil.NSLocalizedString("이벤트 : 더러운 펜던트", "이벤트이름");
			break;
		case eEventType.Egg :
			strName = PPUtil.NSLocalizedString("이벤트 : 수상한 알", "이벤트이름");
			break;
		case eEventType.CharmDrug :
			strName = PPUtil.NSLocalizedString("이벤트 : 뽕뽕환", "이벤트이름");
			break;
		case eEventType.BargainSale :
			strName = PPUtil.NSLocalizedString("이벤트 : 상점할인", "이벤트이름");
			break;
		case eEventType.Thief :
			strName = PPUtil.NSLocalizedString("이벤트 : 도둑", "이벤트이름");
			break;
		case eEventType.Scholarship :
			strName = PPUtil.NSLocalizedString("이벤트 : 장학금", "이벤트이름");
			break;
		case eEventType.Molestation :
			strName = PPUtil.NSLocalizedString("이벤트 : 성희롱", "이벤트이름");
			break;
		case eEventType.Drunker :
			strName = PPUtil.NSLocalizedString("이벤트 : 취객", "이벤트이름");
			break;
		case eEventType.Pickup :
			strName = PPUtil.NSLocalizedString("이벤트 : 줍기", "이벤트이름");
			break;
		case eEventType.Boyfriend :
			strName = PPUtil.NSLocalizedString("이벤트 : 남자친구", "이벤트이름");
			break;
		case eEventType.Loveletter :
			strName = PPUtil.NSLocalizedString("이벤트 : 러브레터", "이벤트이름");
			break;
		case eEventType.Valentine_Daddy :
			strName = PPUtil.NSLocalizedString("발렌타인데이 : 아버지", "이벤트이름");
			break;
		case eEventType.Valentine_Butler :
			strName = PPUtil.NSLocalizedString("발렌타인데이 : 집사", "이벤트이름");
			break;
		case eEventType.Valentine_Boyfriend :
			strName = PPUtil.NSLocalizedString("발렌타인데이 : 남자친구", "이벤트이름");
			break;
		case eEventType.ForValentine_Daddy :
			strName = PPUtil.NSLocalizedString("발렌타인결정용 : 아버지(매년초기화)", "이벤트이름");
			break;
		case eEventType.ForValentine_Butler :
			strName = PPUtil.NSLocalizedString("발렌타인결정용 : 집사(매년초기화)", "이벤트이름");
			break;
		case eEventType.ForValentine_Boyfriend :
			strName = PPUtil.NSLocalizedString("발렌타인결정용 : 남자친구(매년초기화)", "이벤트이름");
			break;
				
		}

		return strName;
	}

	/// <summary>
	/// Unity's integer Range excludes max, so GetRandom(0, 3) yields 0, 1 or 2.
	/// </summary>
	public static int GetRandom(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	public static string PPJOSA(string sourceString, string tailString)
	{
		return GetPostPositionWithString(sourceString, tailString, true);
	}

	public static string GetPostPositionWithString(string sourceString, string tailString)
	{
		return GetPostPositionWithString(sourceString, tailString, true);
	}

	/// <summary>
	/// Appends the Korean particle form that agrees with the last syllable, or returns only the
	/// particle when isSum is false.
	/// </summary>
	public static string GetPostPositionWithString(string sourceString, string tailString, bool isSum)
	{
		// The particle's form goes by the last Hangul syllable's final consonant (none, or ㄹ before 로).
		char last = string.IsNullOrEmpty(sourceString) ? ' ' : sourceString[sourceString.Length - 1];
		// Only precomposed Hangul syllables are examined; any other last character, or a null or
		// empty source, leaves tailString as given.
		if (last >= '가' && last <= '힣')
		{
			// Each leading consonant and vowel pair spans 28 codes, one per final consonant, so
			// the offset mod 28 is the final index: 0 means none, 8 means ㄹ.
			int final = (last - '가') % 28;
			// Each pair is written consonant-form first. A one-character tail from a pair becomes
			// the second form after a vowel ending (사과 + 을 gives 사과를) and the first after a
			// consonant (책 + 는 gives 책은).
			foreach (string pair in new[] { "은는", "이가", "을를", "과와" })
				if (tailString.Length == 1 && pair.Contains(tailString)) tailString = pair.Substring(final == 0 ? 1 : 0, 1);
			// 로 follows a vowel or a final ㄹ and 으로 follows any other final: 서울 gives 서울로, 집 gives
			// 집으로.
			if (tailString == "로" || tailString == "으로") tailString = final == 0 || final == 8 ? "로" : "으로";
		}
		return isSum ? sourceString + tailString : tailString;
	}

	/// <summary>
	/// Must run before any file write, since File.Open and CreateText fail when the folder is
	/// missing.
	/// </summary>
	public static void CheckDocumentsDirectory()
	{
		if (!Directory.Exists(GetDocumentsPath())) Directory.CreateDirectory(GetDocumentsPath());
	}

	public static string GetDocumentsPath(string filename)
	{
		return GetDocumentsPath() + "/" + filename;
	}

	public static string GetDocumentsPath()
	{
		string docFolderPath = string.Empty;

		docFolderPath = Application.persistentDataPath + "/" + documentDirectoryName;

		return docFolderPath;
	}

	/// <summary>
	/// Alternates saves between two files: an odd count keeps the name, an even count inserts "_0",
	/// so "PPSaveData00.sav" with count 4 becomes "PPSaveData00_0.sav".
	/// </summary>
	public static string CheckSaveFileName(string fileName, int saveCount)
	{
		if (saveCount % 2 == 1)
			return fileName;
		else
		{
			// Replace changes every ".sav" in the name; a name without it is returned unchanged.
			fileName = fileName.Replace(".sav", "_0.sav");
			return fileName;
		}
	}

	public static bool isSaveFileExisted(string dataFileName)
	{
		FileInfo		fileInfo = new FileInfo(GetDocumentsPath(dataFileName));

		if (!fileInfo.Exists)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Returns the saved ArrayList, or null when nothing could be read (missing file, failed
	/// decryption, or an empty PlayerPrefs fallback).
	/// </summary>
	public static ArrayList Load(string dataFileName)
	{
		ArrayList 		arrayData = new ArrayList();
		string			strLoadedXml = string.Empty;
		string 			strDeserializeError = string.Empty;

		if (IS_GAMESAVEDATA_USE_ENCRYPT)
		{
			// Key derivation is deferred to first use so the device identifier is read only when
			// saves are touched.
			if (isKeyCreated == false)	CreateCryptKey();

			strLoadedXml = PPUtil.LoadXmlFromEncryptFile(GetDocumentsPath(dataFileName), mCryptoProvider, ref strDeserializeError);
		}
		else
		{
			strLoadedXml = LoadXML(GetDocumentsPath(dataFileName));
		}

		if (!strLoadedXml.ToString().Equals(string.Empty))
		{
			// DeserializeObject does not catch, so text that is not a valid ArrayList document
			// throws out of Load.
			arrayData = (ArrayList)PPUtil.DeserializeObject(strLoadedXml, typeof(ArrayList));
		}
		else
		{
			return null;
		}
		
		return arrayData;
	}
	
	/// <summary>
	/// Numbers are stored as their formatted strings, so the loaded ArrayList holds strings that
	/// callers must parse back.
	/// </summary>
	public static void Save(int[] intDatas, string path)
	{
		ArrayList arrayList = new ArrayList();
		for (int i=0; i<intDatas.Length; i++)
		{
			arrayList.Add( string.Format("{0}", intDatas[i]));
		}
		
		Save(arrayList, path);
	}
	
	public static void Save(float[] floatDatas, string path)
	{
		ArrayList arrayList = new ArrayList();
		for (int i=0; i<floatDatas.Length; i++)
		{
			arrayList.Add( string.Format("{0}", floatDatas[i]));
		}
		
		Save(arrayList, path);
	}

	/// <summary>
	/// In encrypted mode, two copies are written: the encrypted file and a plain XML copy in
	/// PlayerPrefs keyed by the same path string.
	/// </summary>
	public static void Save(ArrayList array, string path)
	{
		if (IS_GAMESAVEDATA_USE_ENCRYPT)
		{
			if (isKeyCreated == false)	CreateCryptKey();
			PPUtil.SerializeEncryptObject(GetDocumentsPath(path), array, typeof(ArrayList), mCryptoProvider);

			// This PlayerPrefs copy is what LoadXmlFromEncryptFile returns when the file on disk
			// has zero length.
			string strXmlString = SerializeObject(array, typeof(ArrayList));
			PlayerPrefs.SetString(path, strXmlString);		
			PlayerPrefs.Save();
		}
		else
		{
			string strXmlString = SerializeObject(array, typeof(ArrayList));
			PPUtil.CreateXML(GetDocumentsPath(path), strXmlString);
		}
	}
	
	/// <summary>
	/// Writes obj as XML through a UTF-8 writer into a CryptoStream over a newly created or
	/// truncated file, using the encryptor from the given algorithm's Key and IV.
	/// </summary>
	public static void SerializeEncryptObject(string path, object obj, Type type, SymmetricAlgorithm key)
	{
		using (FileStream fileStream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
		{
			using (var cryptoStream = new CryptoStream(fileStream, key.CreateEncryptor(), CryptoStreamMode.Write))
			{
				using (StreamWriter writer = new StreamWriter(cryptoStream, Encoding.UTF8))
				{
					try
					{
						XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
						// An empty prefix mapped to an empty namespace keeps XmlSerializer from
						// adding the xsi and xsd namespace attributes to the root.
						ns.Add(string.Empty, string.Empty);
						XmlSerializer serializer = new XmlSerializer(type);
						serializer.Serialize(writer, obj, ns);
						writer.Flush();
					}
					catch(Exception e)
					{
						// Serialization errors are only logged, so callers get no signal that the
						// file is incomplete.
						Debug.LogWarning(string.Format("{0}", e.ToString()));
					}
					finally
					{
						// Closing the CryptoStream writes the final padded block; without it the
						// file ends short and decryption fails on load.
						writer.Close();
						cryptoStream.Close();
						fileStream.Close();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the decrypted XML text, or an empty string with the reason in
	/// _deserializeErrorString; a zero-length file returns the PlayerPrefs copy instead.
	/// </summary>
	public static string LoadXmlFromEncryptFile(string _filePath, SymmetricAlgorithm key, ref string _deserializeErrorString)
	{		
		if (!File.Exists(_filePath))
		{
			_deserializeErrorString = string.Format("File({0}) does not exists", _filePath);
			return string.Empty;
		}
		
		using (FileStream fileStream = File.Open(_filePath, FileMode.Open))
		{
			if (fileStream.Length == 0)
			{
				// Takes the last 16 characters of the path as the PlayerPrefs key, which matches
				// the key Save used only when the file name is exactly 16 characters long; a
				// shorter path throws here.
				string checkString = _filePath.Substring(_filePath.Length - ("PPSaveData00.sav".Length), "PPSaveData00.sav".Length);
				Debug.LogWarning("FILESIZE(" + fileStream.Length + ") : " + checkString);

				return PlayerPrefs.GetString(checkString);
			}

			using (CryptoStream cryptoStream = new CryptoStream(fileStream, key.CreateDecryptor(), CryptoStreamMode.Read))
			{
				using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
				{
					try
					{
						// Decrypting with a key from a different device normally fails the padding
						// check, which lands in the catch and yields an empty string.
						return reader.ReadToEnd();
					}
					catch(Exception e)
					{
						Debug.LogWarning(string.Format("{0}", e.ToString()));
						_deserializeErrorString = e.ToString();
					}
					finally
					{
						reader.Close();
						cryptoStream.Close();
						fileStream.Close();
					}
				}
			}
		}
		
		return string.Empty;
	}

	public static string UTF8ByteArrayToString(byte[] characters)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}

	public static byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	
	/// <summary>
	/// Serializes through an XmlTextWriter into memory and decodes the buffer as UTF-8;
	/// DeserializeObject reverses this.
	/// </summary>
	public static string SerializeObject(object pObject, Type objType)
	{
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(objType);
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);

		xs.Serialize(xmlTextWriter, pObject);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}

	/// <summary>
	/// Re-encodes the text as UTF-8 bytes for XmlSerializer; parse errors are not caught here.
	/// </summary>
	public static System.Object DeserializeObject(string pXmlizedString, Type objType)
	{
		XmlSerializer xs = new XmlSerializer(objType);
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		return xs.Deserialize(memoryStream);
	}
 
	/// <summary>
	/// Writes the text in plain form, deleting any existing file first so that stale content cannot
	/// remain.
	/// </summary>
	public static void CreateXML(string path, string _data)
	{
		StreamWriter	writer;
		FileInfo		t = new FileInfo(path);
		
		if(!t.Exists)
		{
			writer = t.CreateText();
		}
		else
		{
			t.Delete();
			writer = t.CreateText();
		}
		
		writer.Write(_data);
		writer.Close();		
	}
	
	/// <summary>
	/// A missing file yields an empty string, which Load treats as no saved data.
	/// </summary>
	public static string LoadXML(string path)
	{
		if(File.Exists(path))
		{
			StreamReader		r	= File.OpenText(path);
			string 				_info	= r.ReadToEnd();
			r.Close();
			return _info;
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Builds a "[RRGGBB]" label color tag, truncating each channel; (1, 0.5, 0) gives 255, 127, 0
	/// and "[FF7F00]", and alpha is not included.
	/// </summary>
	public static string GetUILabelColorString(Color color)
	{
		int red = (int)(color.r * 255);
		int green = (int)(color.g * 255);
		int blue = (int)(color.b * 255);
		
		return string.Format("[{0:X2}{1:X2}{2:X2}]", red, green, blue);
	}
	
	public static string GetUILabelColorCloseString()
	{
		// Closing tag that ends the color opened by GetUILabelColorString; AddUILabelColorString
		// wraps text in both.
		return "[-]";
	}
	
	public static string AddUILabelColorString(string str, Color color)
	{
		return PPUtil.GetUILabelColorString(color) + str + PPUtil.GetUILabelColorCloseString();
	}
	
	/// <summary>
	/// Narrows the x scale by text length: 20+ characters use 0.5, 10 to 19 use 0.64, 8 to 9 use
	/// 0.68, 7 uses 0.8, and shorter text is unchanged; length 12 with x 30 gives 19.2.
	/// </summary>
	public static Vector3 SetUILabelTextScaleX(Vector3 localScale, int length)
	{
		if(length >= 20)
		{
			localScale = new Vector3(localScale.x * 0.5f, localScale.y, localScale.z);	
		}
		else if(length >= 10)
		{
			localScale = new Vector3(localScale.x * 0.64f, localScale.y, localScale.z);	
		}
		else if(length >= 8)
		{
			localScale = new Vector3(localScale.x * 0.68f, localScale.y, localScale.z);	
		}
		else if(length >= 7)
		{
			localScale = new Vector3(localScale.x * 0.8f, localScale.y, localScale.z);	
		}
		
		return localScale;
	}
	
	/// <summary>
	/// Same bands as SetUILabelTextScaleX, except that 20+ and 14 to 19 characters set x to a fixed
	/// width, whatever the incoming x.
	/// </summary>
	public static Vector3 SetUILabelTextScaleX_ItemEffect(Vector3 localScale, int length)
	{
		if(length >= 20)
		{
			localScale = new Vector3(10.5f, localScale.y, localScale.z);	
		}
		else if(length >= 14)
		{
			localScale = new Vector3(13.44f, localScale.y, localScale.z);	
		}
		else if(length >= 10)
		{
			localScale = new Vector3(localScale.x * 0.64f, localScale.y, localScale.z);	
		}
		else if(length >= 8)
		{
			localScale = new Vector3(localScale.x * 0.68f, localScale.y, localScale.z);	
		}
		else if(length >= 7)
		{
			localScale = new Vector3(localScale.x * 0.8f, localScale.y, localScale.z);	
		}
		
		return localScale;
	}
	
	/// <summary>
	/// Same length bands as SetUILabelTextScaleX, but shrinks x and y together so glyphs keep their
	/// proportions.
	/// </summary>
	public static Vector3 SetUILabelTextScaleXY(Vector3 localScale, int length)
	{
		if(length >= 20)
		{
			localScale = new Vector3(localScale.x * 0.5f, localScale.y * 0.5f, localScale.z);	
		}
		else if(length >= 10)
		{
			localScale = new Vector3(localScale.x * 0.64f, localScale.y * 0.64f, localScale.z);	
		}
		else if(length >= 8)
		{
			localScale = new Vector3(localScale.x * 0.68f, localScale.y * 0.68f, localScale.z);	
		}
		else if(length >= 7)
		{
			localScale = new Vector3(localScale.x * 0.8f, localScale.y * 0.8f, localScale.z);	
		}
		
		return localScale;
	}
		
	/// <summary>
	/// Multiplies x and y by fValue and leaves z as it was.
	/// </summary>
	public	static	Vector3	SetUILabelTextScaleCustom(Vector3 localScale, float fValue)
	{
		localScale = new Vector3(localScale.x * fValue, localScale.y * fValue, localScale.z);
		return localScale;
	}
	
	/// <summary>
	/// Instantiates the prefab under a parent and then copies the prefab's local position and scale
	/// onto it.
	/// </summary>
	public static GameObject AddPrefabsObject(GameObject prefab, Transform parentTrans)
	{
		GameObject add = UnityEngine.Object.Instantiate(prefab) as GameObject;
		// Setting parent keeps the world pose, so the local values are assigned after parenting to
		// place the object relative to the new parent.
		add.transform.parent = parentTrans;
		add.transform.localPosition = prefab.transform.localPosition;
		add.transform.localScale = prefab.transform.localScale;
		
		return add;
	}
	
	public static GameObject AddPrefabsObject(GameObject prefab, Transform parentTrans, Vector3 localPosition, Vector3 localScale)
	{
		GameObject add = UnityEngine.Object.Instantiate(prefab) as GameObject;
		add.transform.parent = parentTrans;
		add.transform.localPosition = localPosition;
		add.transform.localScale = localScale;
		
		return add;
	}
	
	//화면 레이어 획득
	public static GameObject AddPanelSystemLayer(GameObject owner, ref SystemLayerMgr SLMgr)
	{
		// Requires a GameObject named "Anchor" in the scene and the prefab under Resources; either
		// missing leads to a null reference below.
		GameObject 			anchor 			= GameObject.Find("Anchor");
		
		GameObject 			prefabSource 	= Resources.Load("Panel/PanelSystemLayer") as GameObject;
		GameObject 			obj_save 		= AddPrefabsObject(prefabSource, anchor.transform,
                                                               prefabSource.transform.localPosition,
                                                               prefabSource.transform.localScale);
		
		// Hands the created layer's SystemLayerMgr back through SLMgr and tells it which object
		// owns it.
		SLMgr = obj_save.GetComponent<SystemLayerMgr>();
		SLMgr.SetOwerGameObject(owner);
		
		prefabSource = null;
 		
		return obj_save;
	}

	//화면 레이어 획득
	public static GameObject AddPanelBottomLayer(GameObject owner)
	{
		GameObject 			anchor 			= GameObject.Find("Anchor");
		
		GameObject 			prefabSource 	= Resources.Load("Panel/PanelBottomLayer") as GameObject;

		GameObject 			obj_save 		= AddPrefabsObject(prefabSource, anchor.transform, 
                                                               prefabSource.transform.localPosition,
                                                               prefabSource.transform.localScale);
		
		prefabSource = null;
		
		return obj_save;
	}

	//화면 레이어 획득
	public static GameObject AddPanelTopLayer(GameObject owner)
	{
		GameObject 			anchor 			= GameObject.Find("Anchor");
		
		GameObject 			prefabSource 	= Resources.Load("Panel/PanelTopLayer") as GameObject;

		GameObject 			obj_save 		= AddPrefabsObject(prefabSource, anchor.transform, 
                                                               prefabSource.transform.localPosition,
                                                               prefabSource.transform.localScale);
		
		prefabSource = null;
		
		return obj_save;
	}

	//화면 레이어 획득
	public static GameObject AddPanelLetterBoxLayer(GameObject owner)
	{
		// No letterbox is created when the screen is already 2:3 (640x960 gives 0.6667), so
		// callers must handle a null result.
		if(Mathf.Approximately((float)Screen.width/(float)Screen.height, (float)2/3))
			return null;
		
		GameObject 			anchor 			= GameObject.Find("Anchor");
		
		GameObject 			prefabSource 	= Resources.Load("Panel/PanelLetterBoxLayer") as GameObject;

		GameObject			obj_save 		= AddPrefabsObject(prefabSource, anchor.transform,
                                                               prefabSource.transform.localPosition,
                                                               prefabSource.transform.localScale);

		prefabSource = null;
		
		return obj_save;
	}

	public static GameObject AddGlobalEventMgr()
	{
		return AddGlobalEventMgr(false);
	}

	/// <summary>
	/// Creates the global event manager under "Anchor" and passes the warning flag to its
	/// PPGlobalEventMgr component.
	/// </summary>
	public static GameObject AddGlobalEventMgr(bool bIsShowWarnning)
	{
		GameObject 			anchor 			= GameObject.Find("Anchor");
		GameObject 			prefabSource 	= Resources.Load("System/globalEventMgr") as GameObject;
		
		GameObject			obj_save 		= AddPrefabsObject(prefabSource, anchor.transform, 
                                                               prefabSource.transform.localPosition,
                                                               prefabSource.transform.localScale);

		prefabSource = null;

		obj_save.GetComponent<PPGlobalEventMgr>().bIsShowWarnning = bIsShowWarnning;

		return obj_save;
	}
	
	public static void initLocalTranform(Transform trans, Vector3 pos, Vector3 scale)
	{
		trans.localPosition = pos;
		trans.localScale	= scale;
	}
	
	public static void initUISprite(UISprite Sprite, UIAtlas atlas, string spriteName)
	{
		Sprite.atlas 		= atlas;
		Sprite.spriteName 	= spriteName;
		Sprite.MakePixelPerfect();
	}
	
	/// <summary>
	/// With no destination, the iTween MoveTo acts as a timer that invokes the method named by
	/// callback on target once time seconds pass.
	/// </summary>
	public static void TimeIntervalCallback(GameObject target, double time, string callback)
	{
		iTween.MoveTo(target, iTween.Hash("time", time, "oncomplete", callback));
	}
	
	public static void TimeIntervalCallback(GameObject target, float time, string callback)
	{
		iTween.MoveTo(target, iTween.Hash("time", time, "oncomplete", callback));
	}
	
	/// <summary>
	/// Like the two-argument form, but the oncomplete method is invoked on callbackTarget instead
	/// of the tweened object.
	/// </summary>
	public static void TimeIntervalCallback(GameObject target, double time, string callback, GameObject callbackTarget)
	{
		iTween.MoveTo(target, iTween.Hash("time", time, "oncomplete", callback, "oncompletetarget", callbackTarget));
	}
	
	public static void TimeIntervalCallback(GameObject target, float time, string callback, GameObject callbackTarget)
	{
		iTween.MoveTo(target, iTween.Hash("time", time, "oncomplete", callback, "oncompletetarget", callbackTarget));
	}
	
	/// <summary>
	/// Uses the 1-based month from GetCurrentDate: 3 to 5 Spring, 6 to 8 Summer, 9 to 11 Fall, and
	/// 12, 1, 2 or any other value Winter.
	/// </summary>
	public static eSeason GetCurrentSeason()
	{
		int year = 0;
		int month = 0;
		int day = 0;
		
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		eSeason currentSeason = eSeason.Winter;
		
		switch(month)
		{
		case 3:
		case 4:
		case 5:
			currentSeason = eSeason.Spring;
			break;
		case 6:
		case 7:
		case 8:
			currentSeason = eSeason.Summer;
			break;
		case 9:
		case 10:
		case 11:
			currentSeason = eSeason.Fall;
			break;
		default:
			break;
		}
		
		return currentSeason;
	}
	
	public static void FadeIn(GameObject target, double time, string callback, GameObject callbackTarget)
	{
		// FadeFrom starts the target at alpha 0 and animates back to its current alpha, then calls
		// callback on callbackTarget.
		iTween.FadeFrom(target, iTween.Hash("alpha", 0, "time", time, "oncomplete", callback, "oncompletetarget", callbackTarget));
	}
	
	public static void FadeIn(GameObject target, float time, string callback, GameObject callbackTarget)
	{
		iTween.FadeFrom(target, iTween.Hash("alpha", 0, "time", time, "oncomplete", callback, "oncompletetarget", callbackTarget));
	}
	
	public static void FadeOut(GameObject target, double time, string callback, GameObject callbackTarget)
	{
		// FadeTo animates from the current alpha down to 0 before invoking callback on
		// callbackTarget.
		iTween.FadeTo(target, iTween.Hash("alpha", 0, "time", time, "oncomplete", callback, "oncompletetarget", callbackTarget));
	}
	
	public static void FadeOut(GameObject target, float time, string callback, GameObject callbackTarget)
	{
		iTween.FadeTo(target, iTween.Hash("alpha", 0, "time", time, "oncomplete", callback, "oncompletetarget", callbackTarget));
	}
	
	/// <summary>
	/// Cached font shared by every label AddLabel_SD creates; being static, it outlives scene
	/// loads.
	/// </summary>
	private static UIFont g_TextFont = null;
	
	/// <summary>
	/// Loads the font prefab on first use only; later calls return the cached component.
	/// </summary>
	public static UIFont GetTextFont()
	{		
		if(g_TextFont == null)
		{
			GameObject obj = Resources.Load("Font/Japan Font") as GameObject;
			g_TextFont = obj.GetComponent<UIFont>();
			obj = null;
		}
			
		return g_TextFont;
	}
	
	public static GameObject AddLabel_SD(Transform parent, string text, Vector2 position, Vector2 pivotOffset, int fontSize)
	{
		return AddLabel_SD(parent, text, position, pivotOffset, Color.black, fontSize);
	}
	
	/// <summary>
	/// Takes coordinates at half scale and converts them: (160, 240) maps to local (0, 0) and (0,
	/// 0) to (-320, -480); fontSize is doubled and used as the label's x and y scale.
	/// </summary>
	public static GameObject AddLabel_SD(Transform parent, string text, Vector2 position, Vector2 pivotOffset, Color textColor, int fontSize)
	{
		position.x = position.x*2 - 320f;
		position.y = position.y*2 - 480f;
		
		fontSize = fontSize*2;			
		
		GameObject 	go 		= new GameObject("UILabel");
		go.transform.parent 	= parent;
		
		UILabel		uilabel	= go.AddComponent<UILabel>();		
		uilabel.font 			= GetTextFont();
		uilabel.transform.localScale 	= new Vector3((float)fontSize, (float)fontSize, 1.0f);			
		uilabel.transform.localPosition = new Vector3(position.x, position.y, 0.0f);		
		uilabel.color 			= textColor;
		
		uilabel.text 			= text;
		
		// pivotOffset components of 0, 0.5 and 1 select left, center or right horizontally and
		// bottom, middle or top vertically; any other pair falls back to Center.
		if(pivotOffset.x == 0.0f && pivotOffset.y == 0.0f)
			uilabel.pivot = UIWidget.Pivot.BottomLeft;
		else if(pivotOffset.x == 0.5f && pivotOffset.y == 0.0f)
			uilabel.pivot = UIWidget.Pivot.Bottom;
		else if(pivotOffset.x == 1.0f && pivotOffset.y == 0.0f)
			uilabel.pivot = UIWidget.Pivot.BottomRight;
		else if(pivotOffset.x == 0.0f && pivotOffset.y == 0.5f)
			uilabel.pivot = UIWidget.Pivot.Left;
		else if(pivotOffset.x == 0.5f && pivotOffset.y == 0.5f)
			uilabel.pivot = UIWidget.Pivot.Center;
		else if(pivotOffset.x == 1.0f && pivotOffset.y == 0.5f)
			uilabel.pivot = UIWidget.Pivot.Right;
		else if(pivotOffset.x == 0.0f && pivotOffset.y == 1.0f)
			uilabel.pivot = UIWidget.Pivot.TopLeft;
		else if(pivotOffset.x == 0.5f && pivotOffset.y == 1.0f)
			uilabel.pivot = UIWidget.Pivot.Top;
		else if(pivotOffset.x == 1.0f && pivotOffset.y == 1.0f)
			uilabel.pivot = UIWidget.Pivot.TopRight;
		else
			uilabel.pivot = UIWidget.Pivot.Center;
		
		return go;
	}
	
	public static string GetMonthString(int month)
	{
		return string.Format("{0}",month);
	}
	
	/// <summary>
	/// Maps a month and day to one of twelve sign names and sets zodiacIndex from 0 for the 1/20 to
	/// 2/18 range through 11; dates matching no range return an empty string and leave zodiacIndex
	/// unchanged.
	/// </summary>
	public static string GetZodiacName(int month, int day, ref int zodiacIndex)
	{
		int				currentMonth		= month; 
		int				currentDay   		= day;
		string			retZodiacString		= string.Empty;
		
		if ((currentMonth == 1 && currentDay >= 20) || (currentMonth == 2 && currentDay <= 18))
		{				
			zodiacIndex 		= 0;
			// Example: March 25 fails the first two tests and matches 3/21 to 4/19, giving index
			// 2.
			retZodiacString 	= PPUtil.NSLocalizedString("물병자리", "별자리");
		}
		else if((currentMonth == 2 && currentDay >= 19) || (currentMonth == 3 && currentDay <= 20))
		{	
			zodiacIndex 		= 1;
			retZodiacString 	= PPUtil.NSLocalizedString("물고기자리", "별자리");	
		}
		else if((currentMonth == 3 && currentDay >= 21) || (currentMonth == 4 && currentDay <= 19))
		{	
			zodiacIndex 		= 2;
			retZodiacString 	= PPUtil.NSLocalizedString("양자리", "별자리");	
		}
		else if((currentMonth == 4 && currentDay >= 20) || (currentMonth == 5 && currentDay <= 20))
		{	
			zodiacIndex 		= 3;
			retZodiacString 	= PPUtil.NSLocalizedString("황소자리", "별자리");
		}
		else if((currentMonth == 5 && currentDay >= 21) || (currentMonth == 6 && currentDay <= 21))
		{	
			zodiacIndex 		= 4;
			retZodiacString 	= PPUtil.NSLocalizedString("쌍둥이자리", "별자리");	
		}
		else if((currentMonth == 6 && currentDay >= 22) || (currentMonth == 7 && currentDay <= 22))
		{	
			zodiacIndex 		= 5;
			retZodiacString 	= PPUtil.NSLocalizedString("게자리", "별자리");	
		}
		else if((currentMonth == 7 && currentDay >= 23) || (currentMonth == 8 && currentDay <= 22))
		{	
			zodiacIndex 		= 6;
			retZodiacString 	= PPUtil.NSLocalizedString("사자자리", "별자리");
		}
		else if((currentMonth == 8 && currentDay >= 23) || (currentMonth == 9 && currentDay <= 22))
		{	
			zodiacIndex 		= 7;
			retZodiacString 	= PPUtil.NSLocalizedString("처녀자리", "별자리");	
		}
		else if((currentMonth == 9 && currentDay >= 23) || (currentMonth == 10 && currentDay <= 23))
		{	
			zodiacIndex 		= 8;
			retZodiacString 	= PPUtil.NSLocalizedString("천칭자리", "별자리");	
		}
		else if((currentMonth == 10 && currentDay >= 24) || (currentMonth == 11 && currentDay <= 22))
		{	
			zodiacIndex 		= 9;
			retZodiacString 	= PPUtil.NSLocalizedString("전갈자리", "별자리");	
		}
		else if((currentMonth == 11 && currentDay >= 23) || (currentMonth == 12 && currentDay <= 21))
		{	
			zodiacIndex 		= 10;
			retZodiacString 	= PPUtil.NSLocalizedString("사수자리", "별자리");
		}
		else if((currentMonth == 12 && currentDay >= 22) || (currentMonth == 1 && currentDay <= 19))
		{	
			zodiacIndex 		= 11;
			retZodiacString 	= PPUtil.NSLocalizedString("염소자리", "별자리");	
		}
		
		return retZodiacString;	
	}
	
	/// <summary>
	/// Reads the actor's birth month and day from MainGameData and reuses GetZodiacName.
	/// </summary>
	public static string GetActorZodiacNameAndIndex(ref int zodiacIndex)
	{
		int 			actorBirthMonth 	= MainGameData.Instance.actor.actorBirthMonth;
		int 			actorBirthDay 		= MainGameData.Instance.actor.actorBirthDay;
		
		return PPUtil.GetZodiacName(actorBirthMonth, actorBirthDay, ref zodiacIndex);	
	}
	
	/// <summary>
	/// Groups the integer part into thousands and appends any fraction after a comma, so "1234.5"
	/// becomes "1,234,5" and "1234567" becomes "1,234,567".
	/// </summary>
	public static string ChangMoney(string Num)
	{
		if(Num.Contains("."))
		{           
			int point = Num.Substring(Num.IndexOf('.')).Length;
			char[] delimiterChars = { '.' };
			
			string[] str = Num.Split(delimiterChars);
			// int.Parse throws on non-numeric text or on an integer part past the int range.
			string tempNum = string.Format("{0:#,0}",int.Parse(str[0]));
			return string.Format("{0},{1}", tempNum, str[1]);
		}
		else
		{
			string tempnum = string.Format("{0:#,0}", int.Parse(Num));
			return string.Format("{0}", tempnum);				
		}
	}
	
	/// <summary>
	/// Creates the screenshot button under "Anchor" at the prefab's local position, resets scale to
	/// 1, and lets the first child sprite size itself to its pixel size.
	/// </summary>
	public static GameObject AddScreenshotButton()
	{
		GameObject prefabSource = Resources.Load("System/buttonScreenshot") as GameObject;
		
		GameObject buttonScreenShot = UnityEngine.Object.Instantiate(prefabSource) as GameObject;
		buttonScreenShot.transform.parent = GameObject.Find("Anchor").transform;
		
		buttonScreenShot.transform.localPosition = new Vector3(
                                                               prefabSource.transform.localPosition.x,
                                                               prefabSource.transform.localPosition.y,
                                                               prefabSource.transform.localPosition.z
                                                               );
		
		buttonScreenShot.transform.localScale = new Vector3(1, 1, 1);
		buttonScreenShot.GetComponentInChildren<UISprite>().MakePixelPerfect();
		
		prefabSource = null;
		
		return buttonScreenShot;
	}
	
	public static string GetAssetBundlePath(string assetbundleName)
	{
		string 		path = string.Empty;
		
		// Web
		if(Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			path = Application.dataPath + "/AssetBundles/" + assetbundleName;
		}
		// Editor
		else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			path = "file://" + Application.dataPath + "/AssetBundles/" + assetbundleName;
		}
		// iPhone
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			path = "file://" + Application.dataPath + "/AssetBundles/" + assetbundleName;
		}
		// Windows
		else if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			path = "file://" + Application.dataPath + "/AssetBundles/" + assetbundleName;
		}
		// Android
		else if(Application.platform == RuntimePlatform.Android)
		{
			string		sPath 	= GooglePlayDownloader.GetExpansionFilePath();
			string 		mPath 	= GooglePlayDownloader.GetMainOBBPath(sPath);
			
			// The "!/" separator addresses an entry inside the expansion archive, so the bundle is
			// read straight from the OBB.
			path = "jar:file://" + mPath + "!/" + assetbundleName;
		}
		
		// The extension is always appended, so on a platform not listed the result is only
		// ".unity3d".
		path += ".unity3d";
		
		return path;
	}
	
	/// <summary>
	/// Applies one of five exact discount factors with integer math: 1000 at 0.85 gives 850, 999 at
	/// 0.95 gives 949 after truncation.
	/// </summary>
	public static int GetMarketItemPrice(int itemPrice, float marketSale)
	{
		int 	percent 	= 0;
		
		// The comparisons are exact float equality, so marketSale must carry one of these literal
		// values; any other factor leaves percent at 0 and returns 0.
		if(marketSale == 1.0f)
			return itemPrice;
		else if(marketSale == 0.95f)
			percent = 95;
		else if(marketSale == 0.9f)
			percent = 90;
		else if(marketSale == 0.85f)
			percent = 85;
		else if(marketSale == 0.8f)
			percent = 80;

		
		// The multiplication precedes the division, so prices above about 22 million overflow int
		// before being scaled.
		return itemPrice * percent / 100;
	}
}
