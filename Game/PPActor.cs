/*
 * Holds one player character's game state: money, rubies, abilities, mastery values, event
 * counters, owned and equipped items, schedule result tallies and ending flags. It saves and loads
 * that state through a set of numbered PPUtil save files plus three PlayerPrefs keys. Gold and
 * ability changes go through the gameGold setter and SetAbility, which clamp the value and add
 * each applied change to the day, month and year schedule result arrays. Load runs LoadGlobal
 * first and checks its save counter, gold and rubies against the PlayerPrefs copies that Save
 * writes, then reads the per-character files in the same entry order Save writes them. Ability
 * reads add bonuses from equipped items, which are looked up in
 * MainGameData.Instance.gameItemArray.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The constructor creates every array with a fixed size, and other methods hard-code the same
/// sizes (39, 22, 72) in their loops and bound checks, so resizing an array means changing those
/// literals too.
/// </summary>
public class PPActor
{
    /// <summary>
    /// Gold, day and birthday start at the same values ResetActorData applies; rubies start at 30
    /// here, and ResetActorData never changes rubies.
    /// </summary>
    public PPActor()
    {
        // Assigned through the backing field because the schedule arrays that the gameGold setter
        // writes to are only created further down.
        _gameGold = 3000;
        _gameRuby = 30;
        actorName = "無名";
        actorBirthMonth = 1;
        actorBirthDay = 1;
        gameDay = 1;
        // 39 slots, matching the bound every event count method checks before indexing.
        eventCounts = new int[39];
        // Indexed by casting an eStat value in SetAbility and GetRealAbility.
        gameAbilitys = new float[19];
        // Indexed by casting an eSchedule value in the masterly methods.
        gameMasterlys = new int[27];
        ownGameItemArray = new ArrayList();
        equipGameItemArray = new ArrayList();
        // 22 slots indexed by eStat, including the _End, aGoldIncome and aGoldSpend slots that the
        // gameGold setter writes.
        dayScheduleResults = new float[22];
        monthScheduleResults = new float[22];
        yearScheduleResults = new float[22];
        // 72 slots, the same count LoadEndingFlags fills from its save file.
        endingFlags = new int[72];
        // File time zero is also the login value LoadGlobal falls back to when the global file has
        // no login entry.
        recentLoginDT = DateTime.FromFileTimeUtc(0L);
    }

    public int gameGold
    {
        get
        {
            return _gameGold;
        }
        set
        {
            // Only an upper cap is applied here; the value has no lower bound.
            if (value > 9999999)
            {
                value = 9999999;
            }
            // Every change, up or down, adds to the _End slot, and its sign picks the income or
            // spend slot. For example, going from 3000 to 3500 adds 500 to both _End and
            // aGoldIncome in the day, month and year arrays.
            UpdateDayScheduleResultArray(eStat._End, value - _gameGold);
            if (value - _gameGold > 0)
            {
                UpdateDayScheduleResultArray(eStat.aGoldIncome, value - _gameGold);
            }
            else if (value - _gameGold < 0)
            {
                // The spend slot collects negative numbers: going from 3000 to 2800 adds -200.
                UpdateDayScheduleResultArray(eStat.aGoldSpend, value - _gameGold);
            }
            // Stored last because the deltas above are measured against the old value.
            _gameGold = value;
        }
    }

    public int gameRuby
    {
        get
        {
            return _gameRuby;
        }
        set
        {
            // Rubies are clamped to 0..999 and, unlike gold, no schedule result is recorded for
            // them.
            if (value > 999)
            {
                value = 999;
            }
            if (value < 0)
            {
                value = 0;
            }
            _gameRuby = value;
        }
    }

    /// <summary>
    /// Starts a new playthrough. Rubies, purchase counters and the save counter are left as they
    /// are, and ending flags are reloaded from their save file rather than cleared, so earned
    /// endings carry over.
    /// </summary>
    public void ResetActorData()
    {
        gameHistoryYear = 1;
        gameEndingCount = 0;
        // Goes through the setter, so the gold difference is recorded. InitScheduleResultArray
        // further down then zeroes it; if that call moved above this line, the reset would leave a
        // gold delta in the tallies.
        gameGold = 3000;
        // lastGameGold is set to the fresh gold value so the two start equal.
        lastGameGold = gameGold;
        gameDay = 1;
        actorBirthMonth = 1;
        actorBirthDay = 1;
        currentGameActorStatus = eActorStatus.Normal;
        lastGameActorStatus = currentGameActorStatus;
        for (int i = 0; i < gameAbilitys.Length; i++)
        {
            gameAbilitys[i] = 0f;
        }
        for (int j = 0; j < gameMasterlys.Length; j++)
        {
            gameMasterlys[j] = 0;
        }
        ownGameItemArray.Clear();
        equipGameItemArray.Clear();
        // If the ending flag file does not exist, the in-memory flags stay as they were.
        LoadEndingFlags();
        InitScheduleResultArray();
        ClearAllEventCount();
        spendGameGold = 0;
        salaryGameGold = 0;
        vacationFlag = 0;
        canEvent = true;
        canTalk = true;
    }

    /// <summary>
    /// Slot i takes entry i of the file, and slots past the file's last entry become 0. Without the
    /// file nothing changes. Returns true in both cases.
    /// </summary>
    public bool LoadEndingFlags()
    {
        if (PPUtil.isSaveFileExisted("PPSaveData07.sav"))
        {
            ArrayList arrayList = PPUtil.Load("PPSaveData07.sav");
            for (int i = 0; i < 72; i++)
            {
                if (arrayList.Count <= i)
                {
                    endingFlags[i] = 0;
                }
                else
                {
                    endingFlags[i] = Convert.ToInt32(arrayList[i]);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Only flags exactly equal to 1 are counted; any other non-zero value is ignored.
    /// </summary>
    public int GetClearEndingCount()
    {
        int clearCount = 0;
        for (int i = 0; i < endingFlags.Length; i++)
        {
            if (endingFlags[i] == 1)
            {
                clearCount++;
            }
        }
        return clearCount;
    }

    /// <summary>
    /// The first three entries of the global file are always read, and the entry count (4, 6, 9, 11
    /// or 12) decides which later fields are present. Returns false only when the file is absent,
    /// and in that case no field is touched.
    /// </summary>
    public bool LoadGlobal()
    {
        ArrayList arrayList = null;
        if (PPUtil.isSaveFileExisted("PPSaveData00.sav"))
        {
            arrayList = PPUtil.Load("PPSaveData00.sav");
            gameHistoryYear = Convert.ToInt32(arrayList[0]);
            // Gold and rubies are written to the backing fields, so loading records no schedule
            // deltas.
            _gameGold = Convert.ToInt32(arrayList[1]);
            lastGameGold = _gameGold;
            gameEndingCount = Convert.ToInt32(arrayList[2]);
            // The optional fields are reset before a branch is chosen, so a shorter layout leaves
            // the fields it lacks at their defaults.
            timeRollbackExpireYear = 0;
            buyGameGoldCount = 0;
            buyCashItemCount = 0;
            _gameRuby = 0;
            _saveCount = 0uL;
            buyGameRubyCount = 0;
            timeRollbackCount = 0;
            recentLoginDT = DateTime.FromFileTimeUtc(0L);
            pmangRewardFlag = 0;
            // For example, a 9-entry file sets the rollback year, purchase counts, rubies, save
            // count and ruby purchase count. It leaves timeRollbackCount at 0 and the login at
            // file time zero.
            if (arrayList.Count == 4)
            {
                timeRollbackExpireYear = Convert.ToInt32(arrayList[3]);
            }
            else if (arrayList.Count == 6)
            {
                timeRollbackExpireYear = Convert.ToInt32(arrayList[3]);
                buyGameGoldCount = Convert.ToInt32(arrayList[4]);
                buyCashItemCount = Convert.ToInt32(arrayList[5]);
            }
            else if (arrayList.Count == 9)
            {
                timeRollbackExpireYear = Convert.ToInt32(arrayList[3]);
                buyGameGoldCount = Convert.ToInt32(arrayList[4]);
                buyCashItemCount = Convert.ToInt32(arrayList[5]);
                _gameRuby = Convert.ToInt32(arrayList[6]);
                _saveCount = Convert.ToUInt64(arrayList[7]);
                buyGameRubyCount = Convert.ToInt32(arrayList[8]);
            }
            else if (arrayList.Count == 11)
            {
                timeRollbackExpireYear = Convert.ToInt32(arrayList[3]);
                buyGameGoldCount = Convert.ToInt32(arrayList[4]);
                buyCashItemCount = Convert.ToInt32(arrayList[5]);
                _gameRuby = Convert.ToInt32(arrayList[6]);
                _saveCount = Convert.ToUInt64(arrayList[7]);
                buyGameRubyCount = Convert.ToInt32(arrayList[8]);
                timeRollbackCount = Convert.ToInt32(arrayList[9]);
                // Read back as an Int64 file time, the form Save writes with ToFileTimeUtc.
                recentLoginDT = DateTime.FromFileTimeUtc(Convert.ToInt64(arrayList[10]));
            }
            else if (arrayList.Count == 12)
            {
                timeRollbackExpireYear = Convert.ToInt32(arrayList[3]);
                buyGameGoldCount = Convert.ToInt32(arrayList[4]);
                buyCashItemCount = Convert.ToInt32(arrayList[5]);
                _gameRuby = Convert.ToInt32(arrayList[6]);
                _saveCount = Convert.ToUInt64(arrayList[7]);
                buyGameRubyCount = Convert.ToInt32(arrayList[8]);
                timeRollbackCount = Convert.ToInt32(arrayList[9]);
                recentLoginDT = DateTime.FromFileTimeUtc(Convert.ToInt64(arrayList[10]));
                pmangRewardFlag = Convert.ToInt32(arrayList[11]);
            }
            else
            {
                // Any other count, such as 5 or 10, leaves every optional field at its default,
                // even where matching entries exist.
                timeRollbackExpireYear = 0;
                buyGameGoldCount = 0;
                buyCashItemCount = 0;
                _gameRuby = 0;
                _saveCount = 0uL;
                buyGameRubyCount = 0;
                timeRollbackCount = 0;
                recentLoginDT = DateTime.FromFileTimeUtc(0L);
                pmangRewardFlag = 0;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Needs both the global file and file 01 and returns false if either is missing or the
    /// consistency check fails. The later files are optional, and each one that is missing leaves
    /// its in-memory data as it is.
    /// </summary>
    public bool Load()
    {
        ArrayList arrayList = null;
        if (LoadGlobal())
        {
            string text = PlayerPrefs.GetString("GAME_SAVE");
            // A missing or empty key becomes "0", and a zero count makes the check below pass.
            if (text == null || text == string.Empty)
            {
                text = "0";
            }
            ulong num = Convert.ToUInt64(text);
            int @int = PlayerPrefs.GetInt("GAME_GOLD");
            int int2 = PlayerPrefs.GetInt("GAME_RUBY");
            // The check is skipped when either counter is zero; otherwise the count, gold and
            // rubies must all match. Example: file count 7 and prefs count 7, gold 5000 in both,
            // but rubies 20 in the file and 25 in prefs, so Load returns false.
            if (_saveCount != 0 && 0 != num && (_saveCount != num || _gameGold != @int || _gameRuby != int2))
            {
                Debug.Log("GameSaveDataFile error!!");
                // At this point LoadGlobal has already assigned the global fields, but no
                // per-character field has been changed.
                return false;
            }
        }
        else
        {
            return false;
        }
        if (PPUtil.isSaveFileExisted("PPSaveData01.sav"))
        {
            arrayList = PPUtil.Load("PPSaveData01.sav");
            // Entry positions must mirror the order Save adds entries to arrayList2.
            gameDay = Convert.ToInt32(arrayList[0]);
            // Going through SetEventCount clamps each loaded counter to 0..999.
            SetEventCount(eEventType.MeetMartialRival, Convert.ToInt32(arrayList[1]));
            SetEventCount(eEventType.MeetCookingRival, Convert.ToInt32(arrayList[2]));
            SetEventCount(eEventType.MeetArtsRival, Convert.ToInt32(arrayList[3]));
            SetEventCount(eEventType.MeetDanceRival, Convert.ToInt32(arrayList[4]));
            // A direct cast, so this entry must be a string.
            actorName = (string)arrayList[5];
            actorBirthMonth = Convert.ToInt32(arrayList[6]);
            actorBirthDay = Convert.ToInt32(arrayList[7]);
            actorEndingIndex = Convert.ToInt32(arrayList[8]);
            SetEventCount(eEventType.Sick, Convert.ToInt32(arrayList[9]));
            SetEventCount(eEventType.Out, Convert.ToInt32(arrayList[10]));
            SetEventCount(eEventType.OverIntelligent, Convert.ToInt32(arrayList[11]));
            SetEventCount(eEventType.OverCharm, Convert.ToInt32(arrayList[12]));
            SetEventCount(eEventType.Fat, Convert.ToInt32(arrayList[13]));
            SetEventCount(eEventType.Bad, Convert.ToInt32(arrayList[14]));
            SetEventCount(eEventType.MeetFortuneTeller, Convert.ToInt32(arrayList[15]));
            spendGameGold = Convert.ToInt32(arrayList[16]);
            salaryGameGold = Convert.ToInt32(arrayList[17]);
            canEvent = Convert.ToBoolean(arrayList[18]);
            canTalk = Convert.ToBoolean(arrayList[19]);
            vacationFlag = Convert.ToInt32(arrayList[20]);
            SetEventCount(eEventType.Talk, Convert.ToInt32(arrayList[21]));
            lastGameActorStatus = (eActorStatus)Convert.ToInt32(arrayList[22]);
            // The 27 later counters are read only from files with at least 50 entries; shorter
            // files leave those counters unchanged.
            if (arrayList.Count >= 50)
            {
                SetEventCount(eEventType.MeetFairy, Convert.ToInt32(arrayList[23]));
                SetEventCount(eEventType.MeetAngel, Convert.ToInt32(arrayList[24]));
                SetEventCount(eEventType.MeetDevil, Convert.ToInt32(arrayList[25]));
                SetEventCount(eEventType.MeetDevil2, Convert.ToInt32(arrayList[26]));
                SetEventCount(eEventType.MeetGhost, Convert.ToInt32(arrayList[27]));
                SetEventCount(eEventType.MeetMartialGod, Convert.ToInt32(arrayList[28]));
                SetEventCount(eEventType.MeetHouseworkGod, Convert.ToInt32(arrayList[29]));
                SetEventCount(eEventType.MeetArtsGod, Convert.ToInt32(arrayList[30]));
                SetEventCount(eEventType.MeetSocialityGod, Convert.ToInt32(arrayList[31]));
                SetEventCount(eEventType.Pension, Convert.ToInt32(arrayList[32]));
                SetEventCount(eEventType.Pendant, Convert.ToInt32(arrayList[33]));
                SetEventCount(eEventType.Egg, Convert.ToInt32(arrayList[34]));
                SetEventCount(eEventType.CharmDrug, Convert.ToInt32(arrayList[35]));
                SetEventCount(eEventType.BargainSale, Convert.ToInt32(arrayList[36]));
                SetEventCount(eEventType.Thief, Convert.ToInt32(arrayList[37]));
                SetEventCount(eEventType.Scholarship, Convert.ToInt32(arrayList[38]));
                SetEventCount(eEventType.Molestation, Convert.ToInt32(arrayList[39]));
                SetEventCount(eEventType.Drunker, Convert.ToInt32(arrayList[40]));
                SetEventCount(eEventType.Pickup, Convert.ToInt32(arrayList[41]));
                SetEventCount(eEventType.Boyfriend, Convert.ToInt32(arrayList[42]));
                SetEventCount(eEventType.Loveletter, Convert.ToInt32(arrayList[43]));
                SetEventCount(eEventType.Valentine_Daddy, Convert.ToInt32(arrayList[44]));
                SetEventCount(eEventType.Valentine_Butler, Convert.ToInt32(arrayList[45]));
                SetEventCount(eEventType.Valentine_Boyfriend, Convert.ToInt32(arrayList[46]));
                SetEventCount(eEventType.ForValentine_Daddy, Convert.ToInt32(arrayList[47]));
                SetEventCount(eEventType.ForValentine_Butler, Convert.ToInt32(arrayList[48]));
                SetEventCount(eEventType.ForValentine_Boyfriend, Convert.ToInt32(arrayList[49]));
            }
            int year = 0;
            int month = 0;
            int day = 0;
            PPUtil.GetCurrentDate(ref year, ref month, ref day);
            // When the day from GetCurrentDate is not 1, gameDay is moved back by that day minus
            // one. For example, day 3 lowers gameDay by 2.
            if (day != 1)
            {
                // gameDay is an int, so a large enough day value can make it negative.
                gameDay -= day - 1;
            }
        }
        else
        {
            return false;
        }
        if (PPUtil.isSaveFileExisted("PPSaveData02.sav"))
        {
            arrayList = PPUtil.Load("PPSaveData02.sav");
            // Entry i goes to slot i; slots past the file's last entry keep their current values.
            for (int i = 0; i < arrayList.Count; i++)
            {
                gameAbilitys[i] = (float)Convert.ToDouble(arrayList[i]);
            }
        }
        if (PPUtil.isSaveFileExisted("PPSaveData03.sav"))
        {
            arrayList = PPUtil.Load("PPSaveData03.sav");
            for (int j = 0; j < arrayList.Count; j++)
            {
                gameMasterlys[j] = Convert.ToInt32(arrayList[j]);
            }
        }
        if (PPUtil.isSaveFileExisted("PPSaveData04.sav"))
        {
            // The whole list is replaced by the loaded one. Other methods later unbox its entries
            // as int item indexes.
            ownGameItemArray = PPUtil.Load("PPSaveData04.sav");
        }
        if (PPUtil.isSaveFileExisted("PPSaveData05.sav"))
        {
            equipGameItemArray = PPUtil.Load("PPSaveData05.sav");
        }
        if (PPUtil.isSaveFileExisted("PPSaveData08.sav"))
        {
            arrayList = PPUtil.Load("PPSaveData08.sav");
            for (int k = 0; k < arrayList.Count; k++)
            {
                // Only the month and year tallies are saved and loaded; dayScheduleResults is
                // never saved.
                monthScheduleResults[k] = (float)Convert.ToDouble(arrayList[k]);
            }
        }
        if (PPUtil.isSaveFileExisted("PPSaveData09.sav"))
        {
            arrayList = PPUtil.Load("PPSaveData09.sav");
            for (int l = 0; l < arrayList.Count; l++)
            {
                yearScheduleResults[l] = (float)Convert.ToDouble(arrayList[l]);
            }
        }
        return true;
    }

    public bool Save()
    {
        // The counter is raised before anything is written, so the global file and the GAME_SAVE
        // pref both get the new count, which Load compares.
        _saveCount += 1uL;
        ArrayList arrayList = new ArrayList();
        // Twelve entries, in the order LoadGlobal's 12-entry branch reads them.
        arrayList.Add(string.Format("{0}", gameHistoryYear));
        arrayList.Add(string.Format("{0}", _gameGold));
        arrayList.Add(string.Format("{0}", gameEndingCount));
        arrayList.Add(string.Format("{0}", timeRollbackExpireYear));
        arrayList.Add(string.Format("{0}", buyGameGoldCount));
        arrayList.Add(string.Format("{0}", buyCashItemCount));
        arrayList.Add(string.Format("{0}", _gameRuby));
        arrayList.Add(string.Format("{0}", _saveCount));
        arrayList.Add(string.Format("{0}", buyGameRubyCount));
        arrayList.Add(string.Format("{0}", timeRollbackCount));
        arrayList.Add(string.Format("{0}", recentLoginDT.ToFileTimeUtc()));
        arrayList.Add(string.Format("{0}", pmangRewardFlag));
        PPUtil.Save(arrayList, "PPSaveData00.sav");
        // The PlayerPrefs copies are written after the global file; if the two ever hold different
        // values, Load rejects the save.
        PlayerPrefs.SetString("GAME_SAVE", _saveCount.ToString());
        PlayerPrefs.SetInt("GAME_GOLD", _gameGold);
        PlayerPrefs.SetInt("GAME_RUBY", _gameRuby);
        PlayerPrefs.Save();
        ArrayList arrayList2 = new ArrayList();
        // Fifty entries, which passes Load's check for at least 50 entries so the later counters
        // are read back.
        arrayList2.Add(string.Format("{0}", gameDay));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetMartialRival)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetCookingRival)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetArtsRival)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetDanceRival)));
        arrayList2.Add(actorName);
        arrayList2.Add(string.Format("{0}", actorBirthMonth));
        arrayList2.Add(string.Format("{0}", actorBirthDay));
        arrayList2.Add(string.Format("{0}", actorEndingIndex));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Sick)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Out)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.OverIntelligent)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.OverCharm)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Fat)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Bad)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetFortuneTeller)));
        arrayList2.Add(string.Format("{0}", spendGameGold));
        arrayList2.Add(string.Format("{0}", salaryGameGold));
        // Booleans are saved as their formatted text, which Load reads back with
        // Convert.ToBoolean.
        arrayList2.Add(string.Format("{0}", canEvent));
        arrayList2.Add(string.Format("{0}", canTalk));
        arrayList2.Add(string.Format("{0}", vacationFlag));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Talk)));
        arrayList2.Add(string.Format("{0}", (int)lastGameActorStatus));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetFairy)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetAngel)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetDevil)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetDevil2)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetGhost)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetMartialGod)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetHouseworkGod)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetArtsGod)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.MeetSocialityGod)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Pension)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Pendant)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Egg)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.CharmDrug)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.BargainSale)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Thief)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Scholarship)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Molestation)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Drunker)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Pickup)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Boyfriend)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Loveletter)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Valentine_Daddy)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Valentine_Butler)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.Valentine_Boyfriend)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.ForValentine_Daddy)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.ForValentine_Butler)));
        arrayList2.Add(string.Format("{0}", GetEventCount(eEventType.ForValentine_Boyfriend)));
        PPUtil.Save(arrayList2, "PPSaveData01.sav");
        PPUtil.Save(gameAbilitys, "PPSaveData02.sav");
        PPUtil.Save(gameMasterlys, "PPSaveData03.sav");
        PPUtil.Save(ownGameItemArray, "PPSaveData04.sav");
        PPUtil.Save(equipGameItemArray, "PPSaveData05.sav");
        PPUtil.Save(monthScheduleResults, "PPSaveData08.sav");
        PPUtil.Save(yearScheduleResults, "PPSaveData09.sav");
        // Ending flags are written here as well, so a later ResetActorData reloads the current
        // flags.
        PPUtil.Save(endingFlags, "PPSaveData07.sav");
        return true;
    }

    /// <summary>
    /// Base plus item bonus, cut to an int, then clamped to 0..999. Example: base 995.7 plus a 10
    /// bonus gives 1005.7, then 1005, then 999.
    /// </summary>
    public int GetAbility(eStat statType)
    {
        int ability = (int)GetRealAbility(statType);
        if (ability < 0)
        {
            ability = 0;
        }
        if (ability > 999)
        {
            ability = 999;
        }
        return ability;
    }

    /// <summary>
    /// Clamps the stored base to 0..999 and records the change actually applied rather than the
    /// change requested. Example: base 5 with -8 stores 0 and records -5; base 990 with +20 stores
    /// 999 and records 9.
    /// </summary>
    public void SetAbility(eStat statType, float updateValue)
    {
        float newAbility = gameAbilitys[(int)statType] + updateValue;
        if (newAbility < 0f)
        {
            if (gameAbilitys[(int)statType] > 0f)
            {
                updateValue = 0f - gameAbilitys[(int)statType];
            }
            else
            {
                updateValue = 0f;
            }
            newAbility = 0f;
        }
        if (newAbility > 999f)
        {
            if (gameAbilitys[(int)statType] < 999f)
            {
                updateValue = 999f - gameAbilitys[(int)statType];
            }
            else
            {
                updateValue = 0f;
            }
            updateValue = 999f - gameAbilitys[(int)statType];
            newAbility = 999f;
        }
        // Only the base is stored; item bonuses are added at read time by GetRealAbility.
        gameAbilitys[(int)statType] = newAbility;
        UpdateDayScheduleResultArray(statType, updateValue);
        Debug.Log(string.Format("setAbilityWithType : {0}({1})", statType, updateValue));
    }

    /// <summary>
    /// Each equipped index is unboxed as an int and looked up in
    /// MainGameData.Instance.gameItemArray. An item adds at most one value: value0 if type0
    /// matches, otherwise value1 if type1 matches.
    /// </summary>
    public int GetEquipItemAbility(eStat statType)
    {
        int itemBonus = 0;
        foreach (int equipedItemIndex in equipGameItemArray)
        {
            CGameItem cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[equipedItemIndex];
            if (cGameItem.itemAbilityType0 == (int)statType)
            {
                itemBonus += cGameItem.itemAbilityValue0;
            }
            else if (cGameItem.itemAbilityType1 == (int)statType)
            {
                itemBonus += cGameItem.itemAbilityValue1;
            }
        }
        return itemBonus;
    }

    /// <summary>
    /// Not clamped, so the result can go above 999; GetAbility is the clamped version.
    /// </summary>
    public float GetRealAbility(eStat statType)
    {
        return gameAbilitys[(int)statType] + (float)GetEquipItemAbility(statType);
    }

    /// <summary>
    /// Integer division: day 1 gives age 13, and day 730 gives 15.
    /// </summary>
    public int GetAge()
    {
        return gameDay / 365 + 13;
    }

    public int GetMasterly(eSchedule scheduleType)
    {
        return gameMasterlys[(int)scheduleType];
    }

    /// <summary>
    /// Overwrites the value with no clamping, unlike abilities and event counts.
    /// </summary>
    public void SetMasterly(eSchedule scheduleType, int replaceValue)
    {
        gameMasterlys[(int)scheduleType] = replaceValue;
    }

    /// <summary>
    /// Adds with no clamping, so the value can go below zero.
    /// </summary>
    public void UpdateMasterly(eSchedule scheduleType, int updateValue)
    {
        gameMasterlys[(int)scheduleType] += updateValue;
    }

    public bool IsEquipedItem(int itemIndex)
    {
        foreach (int equipedItemIndex in equipGameItemArray)
        {
            if (equipedItemIndex == itemIndex)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsOwnItem(int itemIndex)
    {
        foreach (int ownItemIndex in ownGameItemArray)
        {
            if (ownItemIndex == itemIndex)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes only the first matching entry, leaving any duplicates; an index that is not owned is
    /// ignored.
    /// </summary>
    public void RemoveAnItemInOwnItemArray(int removeItemIndex)
    {
        int foundIndex = -1;
        for (int i = 0; i < ownGameItemArray.Count; i++)
        {
            if ((int)ownGameItemArray[i] == removeItemIndex)
            {
                foundIndex = i;
                break;
            }
        }
        if (foundIndex > -1)
        {
            ownGameItemArray.RemoveAt(foundIndex);
        }
    }

    /// <summary>
    /// Returns the first equipped item whose itemType matches, or null if none does.
    /// </summary>
    public CGameItem GetEquipedItem(ePPItemType itemType)
    {
        foreach (int equipedItemIndex in equipGameItemArray)
        {
            CGameItem cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[equipedItemIndex];
            if (cGameItem.itemType == (int)itemType)
            {
                return cGameItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first equipped item whose itemSubType is 1, or null if none is.
    /// </summary>
    public CGameItem GetEquipedPetItem()
    {
        foreach (int equipedItemIndex in equipGameItemArray)
        {
            CGameItem cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[equipedItemIndex];
            if (cGameItem.itemSubType == 1)
            {
                return cGameItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Ages up to 14 map to AGE13, 15 and 16 to AGE15, and 17 and over to AGE17.
    /// </summary>
    public eActorAniType GetActorAniType(int actorAge)
    {
        if (actorAge >= 17)
        {
            return eActorAniType.AGE17;
        }
        if (actorAge <= 14)
        {
            return eActorAniType.AGE13;
        }
        return eActorAniType.AGE15;
    }

    /// <summary>
    /// Uses the same thresholds as GetActorAniType, applied to GetAge.
    /// </summary>
    public eActorAniType GetCurrentActorAniType()
    {
        int age = GetAge();
        if (age >= 17)
        {
            return eActorAniType.AGE17;
        }
        if (age <= 14)
        {
            return eActorAniType.AGE13;
        }
        return eActorAniType.AGE15;
    }

    /// <summary>
    /// Builds an animation name from actor type, clothing index and action, and returns the
    /// vertical offset and frame count through the ref parameters.
    /// </summary>
    public string GetNormalActionFileName(int actorType, int actionType, ref int positionY, ref int frameCount)
    {
        string result = string.Empty;
        int clothIndex = 0;
        // Type 1 uses the equipped cloth only if its itemAgeLimit is below 15, otherwise the
        // default cloth 0.
        if (actorType == 1)
        {
            positionY = -80;
            actorType = 1;
            CGameItem equipedItem = GetEquipedItem(ePPItemType.Cloth);
            if (equipedItem != null && equipedItem.itemAgeLimit < 15)
            {
                clothIndex = equipedItem.itemIndex;
            }
            else
            {
                clothIndex = 0;
            }
        }
        else if (actorType == 2)
        {
            positionY = -30;
            actorType = 2;
            CGameItem equipedItem = GetEquipedItem(ePPItemType.Cloth);
            // Type 2 uses any equipped cloth, whatever its age limit.
            if (equipedItem != null)
            {
                clothIndex = equipedItem.itemIndex;
            }
            else
            {
                clothIndex = 0;
            }
        }
        else
        {
            // Any other type value becomes type 0 and uses the equipped cloth only if its
            // itemAgeLimit is below 17.
            positionY = -50;
            actorType = 0;
            CGameItem equipedItem = GetEquipedItem(ePPItemType.Cloth);
            if (equipedItem != null && equipedItem.itemAgeLimit < 17)
            {
                clothIndex = equipedItem.itemIndex;
            }
            else
            {
                clothIndex = 0;
            }
        }
        // Groups of cloth indexes share one image set: 119–120 map to 94, 121–123 to 95, 124–126
        // to 96, and 134–139 to 133.
        if (clothIndex != 0)
        {
            switch (clothIndex)
            {
                case 119:
                case 120:
                    clothIndex = 94;
                    break;
                case 121:
                case 122:
                case 123:
                    clothIndex = 95;
                    break;
                case 124:
                case 125:
                case 126:
                    clothIndex = 96;
                    break;
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                    clothIndex = 133;
                    break;
            }
        }
        // Example: type 0 wearing cloth 121 with action 3 gives "actor_default_00_95_03". d2 sets
        // a minimum width of two digits, so a three-digit index prints all three digits.
        result = string.Format("actor_default_{0:d2}_{1:d2}_{2:d2}", actorType, clothIndex, actionType);
        frameCount = 24;
        return result;
    }

    /// <summary>
    /// Any index outside 0..38 returns 0 instead of reading the array.
    /// </summary>
    public int GetEventCount(eEventType eventType)
    {
        if ((int)eventType < 0 || (int)eventType >= 39)
        {
            return 0;
        }
        return eventCounts[(int)eventType];
    }

    /// <summary>
    /// Out-of-range types are ignored, and the stored count is clamped to 0..999.
    /// </summary>
    public void SetEventCount(eEventType eventType, int count)
    {
        if ((int)eventType < 0 || (int)eventType >= 39)
        {
            return;
        }
        eventCounts[(int)eventType] = count;
        if (eventCounts[(int)eventType] < 0)
        {
            eventCounts[(int)eventType] = 0;
        }
        if (eventCounts[(int)eventType] > 999)
        {
            eventCounts[(int)eventType] = 999;
        }
    }

    public void UpdateEventCount(eEventType eventType, int updateValue)
    {
        if ((int)eventType < 0 || (int)eventType >= 39)
        {
            return;
        }
        eventCounts[(int)eventType] += updateValue;
        if (eventCounts[(int)eventType] < 0)
        {
            eventCounts[(int)eventType] = 0;
        }
        if (eventCounts[(int)eventType] > 999)
        {
            eventCounts[(int)eventType] = 999;
        }
    }

    /// <summary>
    /// Adds one, clamped to 999, then adds to a linked counter. Talk adds to ForValentine_Daddy,
    /// types 14 to 19 add to ForValentine_Butler, and Boyfriend or Loveletter add to
    /// ForValentine_Boyfriend.
    /// </summary>
    public int AddEventCount(eEventType eventType)
    {
        if ((int)eventType < 0 || (int)eventType >= 39)
        {
            return 0;
        }
        eventCounts[(int)eventType]++;
        if (eventCounts[(int)eventType] < 0)
        {
            eventCounts[(int)eventType] = 0;
        }
        if (eventCounts[(int)eventType] > 999)
        {
            eventCounts[(int)eventType] = 999;
        }
        if (eventType == eEventType.Talk)
        {
            AddEventCount(eEventType.ForValentine_Daddy);
        }
        else if ((int)eventType >= 14 && (int)eventType <= 19)
        {
            AddEventCount(eEventType.ForValentine_Butler);
        }
        else if (eventType == eEventType.Boyfriend || eventType == eEventType.Loveletter)
        {
            AddEventCount(eEventType.ForValentine_Boyfriend);
        }
        // Returns the original event's count, not the linked counter's count.
        return eventCounts[(int)eventType];
    }

    public void ClearAllEventCount()
    {
        for (int i = 0; i < 39; i++)
        {
            eventCounts[i] = 0;
        }
    }

    /// <summary>
    /// Zeroes the day, month and year tallies together; the Clear methods below each zero one of
    /// them.
    /// </summary>
    public void InitScheduleResultArray()
    {
        for (int i = 0; i < 22; i++)
        {
            dayScheduleResults[i] = 0f;
            monthScheduleResults[i] = 0f;
            yearScheduleResults[i] = 0f;
        }
    }

    public void ClearDayScheduleResultArray()
    {
        for (int i = 0; i < 22; i++)
        {
            dayScheduleResults[i] = 0f;
        }
    }

    public void ClearMonthScheduleResultArray()
    {
        for (int i = 0; i < 22; i++)
        {
            monthScheduleResults[i] = 0f;
        }
    }

    public void ClearYearScheduleResultArray()
    {
        for (int i = 0; i < 22; i++)
        {
            yearScheduleResults[i] = 0f;
        }
    }

    /// <summary>
    /// Adds the same value to all three tallies without a bounds check, so statIndex must be below
    /// 22.
    /// </summary>
    public void UpdateDayScheduleResultArray(eStat statIndex, float updateValue)
    {
        dayScheduleResults[(int)statIndex] += updateValue;
        monthScheduleResults[(int)statIndex] += updateValue;
        yearScheduleResults[(int)statIndex] += updateValue;
    }

    public int GetActorShadowPositionY()
    {
        int result = 0;
        eActorAniType currentActorAniType = GetCurrentActorAniType();
        if (currentActorAniType == eActorAniType.AGE13)
        {
            // AGE13 uses -200; AGE15 and AGE17 both use -210.
            result = -200;
        }
        else if (currentActorAniType == eActorAniType.AGE17)
        {
            result = -210;
        }
        else
        {
            result = -210;
        }
        return result;
    }
    public int gameHistoryYear = 0;
    public int[] eventCounts = null;
    public int gameEndingCount = 0;
    public int timeRollbackExpireYear = 0;
    /// <summary>
    /// Raised by each Save and checked by Load against the GAME_SAVE pref.
    /// </summary>
    public ulong _saveCount = 0u;
    public int timeRollbackCount = 0;
    public int pmangRewardFlag = 0;
    public int actorEndingIndex = 0;
    public int spendGameGold = 0;
    public int salaryGameGold = 0;
    public bool canEvent;
    public bool canTalk;
    public int vacationFlag = 0;
    public eActorStatus lastGameActorStatus;
    public int lastGameGold = 0;
    public eActorStatus currentGameActorStatus;
    public bool isBarEventEnable = false;
    public int buyGameGoldCount = 0;
    public int buyCashItemCount = 0;
    public int buyGameRubyCount = 0;
    public DateTime recentLoginDT;
    public string actorName = null;
    public int actorBirthMonth = 0;
    public int actorBirthDay = 0;
    public float[] gameAbilitys = null;
    public int[] gameMasterlys = null;
    public ArrayList ownGameItemArray;
    public ArrayList equipGameItemArray;
    public float[] dayScheduleResults = null;
    public float[] monthScheduleResults = null;
    public float[] yearScheduleResults = null;
    public int[] endingFlags = null;
    /// <summary>
    /// Backing field for gameGold; the constructor and LoadGlobal write it directly so no schedule
    /// delta is recorded.
    /// </summary>
    private int _gameGold = 0;
    private int _gameRuby = 0;
    public int gameDay = 0;
}
