/*
 * Maps a raised character's stats, assessment scores, work masterly, event counts and gem balance
 * to an ending index, and supplies each ending's display data: stat, event and item goals, grade
 * label, gem cost, difficulty text and course group. GetCurrentEndingIndex grades the four
 * assessment scores through UpdateEndingGrade, then walks a fixed chain of tests in which each
 * candidate must also pass CheckRuby. CheckRuby prices the ending through GetRubyCount and the
 * goal items in MainGameData.Instance.endingGoalArray. The goal methods and GetEndingGradeString
 * restate those thresholds for display. Methods that read MainGameData.Instance.actor agree with
 * those taking an actor only while it holds the same character.
 */
using UnityEngine;

/// <summary>
/// Static helpers that pick an ending for a raised character and describe it. Ending indexes run
/// from 0 to 71 and index MainGameData.Instance.endingGoalArray, actor.endingFlags and every switch
/// below. A threshold changed in one method has to be changed in the matching method too.
/// </summary>
public class PPEnding
{
    /// <summary>
    /// Holds no state. An instance is needed only for getDifficultStringWithEndingIndex, the one
    /// non-static member; every other method is called through the class.
    /// </summary>
    public PPEnding()
    {
    }

    /// <summary>
    /// Gives the goal for one stat of one ending, for display. It returns true and fills asgType
    /// and goalStatValue when the ending has a goal on that stat. It returns false and leaves every
    /// ref argument untouched when it has none. compareStatIndex is never written. The values
    /// mirror the comparisons in GetCurrentEndingIndex: Over stands for "&gt;=" there and Under for
    /// "&lt;". For example, ending 12 lists Conversation Under 80, and the selector tests
    /// Conversation &lt; 80.
    /// </summary>
    public static bool GetGoalStatValuesWithStatIndex(int actorEndingIndex, eStat stat, ref eASGType asgType, ref int goalStatValue, ref int compareStatIndex)
    {
        // Only the first matching block in a case counts. When a case tests the same stat twice,
        // the second block is never reached.
        switch (actorEndingIndex)
        {
            // Grade conditions, such as the selector's totalGrade == 1 for this ending, are never
            // reported here; only stat thresholds are. These two floors are also part of ending
            // 63's test, which adds Intelligent 600 and Morality 999 on top.
            case 0:
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 400;
                    return true;
                }
                break;
            // Ending 1 lowers both of ending 0's floors. A character with totalGrade 1, Grace 450
            // and Morality 350 fails ending 0 on Grace and lands on ending 1.
            case 1:
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 400;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // The selector accepts totalGrade 1 or 2 for this Intelligent floor. It tests this
            // before ending 52, which uses the same 600 on Sensitivity.
            case 2:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                break;
            // Endings 3 and 4 both test Conversation alone, at 300 and 150. The selector tries 3
            // first with totalGrade up to 2, and 4 also admits totalGrade 3.
            case 3:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            case 4:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 150;
                    return true;
                }
                break;
            case 5:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            case 6:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // The selector takes Intelligent from 150 up to but not including 250 for this ending,
            // so a caller asking about Intelligent gets the Over 150 bound.
            case 7:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 150;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 250;
                    return true;
                }
                break;
            // Ending 8 needs artsGrade 1 in the selector, the strictest grade of the arts
            // branches.
            case 8:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            case 9:
                if (stat == eStat.aArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            // Ending 10 shares ending 15's Charm 700. The selector tries 15 first, which adds
            // Conversation 700, so 10 is the Charm-only case.
            case 10:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            case 11:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            case 12:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 80;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // Ending 13 is in the arts group. The selector tests it after ending 28, which takes
            // Charm 300 together with Morality under 30.
            case 13:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                break;
            case 14:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aCharacter)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            case 15:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            // Endings 16 and 17 trade Grace against Charm. With Grace 150 and Charm 350, ending 16
            // fails on Grace 200 and the selector gives 17.
            case 16:
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                break;
            case 17:
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            case 18:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                break;
            case 19:
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aHousework)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                break;
            // Endings 20 and 21 split Charm at 150. Charm 150 passes 20's Over test and 149 passes
            // 21's Under test, so a sociality-graded character that reaches them matches one of
            // the two.
            case 20:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 150;
                    return true;
                }
                break;
            case 21:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 150;
                    return true;
                }
                break;
            // Endings 22 and 23 share MartialArts 700 and differ in the second stat. The selector
            // tries 22 first, so a character meeting both Stamina 500 and Intelligent 700 gets 22.
            case 22:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                break;
            case 23:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            // Ending 24's Stamina 600 rules out ending 51, whose goals include Stamina Under 200,
            // so no character meets both.
            case 24:
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // Ending 25's MartialArts 500 is above the 300 of endings 26 and 53, and the selector
            // tests 25 before them.
            case 25:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                if (stat == eStat.aCharacter)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                break;
            case 26:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    // The goal is 201 rather than 200 because ending 53 takes Morality <= 200 with
                    // the same MartialArts floor of 300. The two endings split the Morality range
                    // at this value.
                    goalStatValue = 201;
                    return true;
                }
                break;
            // For Under goals, the selector compares with a strict less-than, so Morality 30
            // itself fails here. Ending 28 has the same Morality limit with Charm 300, and the
            // selector tries 28 before 13 and 27.
            case 27:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 30;
                    return true;
                }
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                break;
            case 28:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 30;
                    return true;
                }
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // With three stats, a caller has to query each stat separately to show the full goal.
            // Each call returns only the block that matches the stat asked for.
            case 29:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 30;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                if (stat == eStat.aStrength)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                break;
            // This ending mixes two Under goals with one Over goal. Stamina 200 itself fails the
            // selector's < 200 test.
            case 30:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 30;
                    return true;
                }
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 70;
                    return true;
                }
                break;
            // Ending 31 is the last branch of the selector before its fallback. It is gated only
            // by houseworkGrade and this Stamina floor.
            case 31:
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 70;
                    return true;
                }
                break;
            // Ending 32 is tested after 36 and 29, which also accept Morality below 30. A
            // character who fails 29's Intelligent or Strength floors may land here.
            case 32:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 30;
                    return true;
                }
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 200;
                    return true;
                }
                break;
            case 33:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 100;
                    return true;
                }
                break;
            // Ending 34 is also the selector's result when no branch matches, and that route has
            // no stat goal. This Morality goal describes only the branch tested in the martial
            // arts group.
            case 34:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 50;
                    return true;
                }
                break;
            // Ending 35 comes after 33 and 34 in the selector. A Strength of 150 counts only when
            // MartialArts is below 100 and Morality is 50 or more, or when those earlier branches
            // fail their gem checks.
            case 35:
                if (stat == eStat.aStrength)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 150;
                    return true;
                }
                break;
            case 36:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    // Under 1 is how the selector's test "Morality == 0" is shown here.
                    goalStatValue = 1;
                    return true;
                }
                break;
            // Endings 37 to 48 are chosen by work masterly in GetCurrentEndingIndex, not by stats,
            // so they report no stat goal.
            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
            case 46:
            case 47:
            case 48:
                break;
            // Ending 49 shares houseworkGrade up to 4 with ending 50, whose only stat goal is
            // Morality 300.
            case 49:
                if (stat == eStat.aHousework)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            case 50:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // These three goals are the selector's test for 51, in the martial arts group with
            // grade 2 or better.
            case 51:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 30;
                    return true;
                }
                break;
            case 52:
                if (stat == eStat.aSensitivity)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                break;
            // The selector tests Morality <= 200 for this ending. Together with ending 26's floor
            // of 201, every integer Morality value is covered by one of the two.
            case 53:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 200;
                    return true;
                }
                break;
            // Ending 54's three goals sit in the housework group, where the selector tries it
            // after 71 and 61.
            case 54:
                if (stat == eStat.aHousework)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 400;
                    return true;
                }
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                if (stat == eStat.aCharacter)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // Ending 55 lists Intelligent twice, in the opposite order from ending 7. For
            // Intelligent it reports Under 250, while ending 7 reports Over 150, though the
            // selector tests the same 150 to 249 range for both.
            case 55:
                if (stat == eStat.aSensitivity)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 250;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 150;
                    return true;
                }
                break;
            // Ending 56 also has an event goal of three Pension events, given by
            // GetGoalEventCountWithEventType.
            case 56:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Under;
                    goalStatValue = 300;
                    return true;
                }
                break;
            // Ending 57 pairs these stat goals with three Pendant events from
            // GetGoalEventCountWithEventType.
            case 57:
                if (stat == eStat.aManners)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 400;
                    return true;
                }
                break;
            // Ending 58 also needs four CharmDrug events. Its Charm goal of 999 is matched only by
            // other 999 goals here and exceeded by none.
            case 58:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aSensitivity)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                break;
            case 59:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            // Ending 60 needs Stamina 999 and Strength 500 with martial arts grade 1. The selector
            // tries it before 22, which also uses Stamina.
            case 60:
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aStrength)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                break;
            // Ending 61 is tested after 71 in the housework group. 71 comes first and needs
            // houseworkGrade 1 along with Morality 600, while 61 accepts grade 2 but asks for
            // Morality 700.
            case 61:
                if (stat == eStat.aStrength)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 400;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            case 62:
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                break;
            // Ending 63's three goals are the selector's first test. Morality 999 is what
            // separates it from ending 0.
            case 63:
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                break;
            case 64:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                if (stat == eStat.aSensitivity)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 300;
                    return true;
                }
                break;
            case 65:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                break;
            // Ending 66 is the first martial arts branch. Its Morality and Grace of 500 come on
            // top of MartialArts 999.
            case 66:
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                if (stat == eStat.aGrace)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 500;
                    return true;
                }
                break;
            case 67:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            case 68:
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aSensitivity)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 700;
                    return true;
                }
                break;
            case 69:
                if (stat == eStat.aConversation)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                if (stat == eStat.aCharm)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 200;
                    return true;
                }
                break;
            // Ending 70 lists four stats at 999 and also has an item goal in GetGoalEventWithItem.
            case 70:
                if (stat == eStat.aStamina)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aStrength)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                if (stat == eStat.aMartialArts)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 999;
                    return true;
                }
                break;
            // Ending 71 is the first housework branch in the selector and asks for houseworkGrade
            // 1 along with these three floors of 600.
            case 71:
                if (stat == eStat.aSensitivity)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aIntelligent)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                if (stat == eStat.aMorality)
                {
                    asgType = eASGType.Over;
                    goalStatValue = 600;
                    return true;
                }
                break;
        }
        // Reached for any stat the ending does not test, for endings 37 to 48, and for any index
        // with no case, negative or above 71. Such an index gives false rather than an error.
        return false;
    }

    /// <summary>
    /// Gives the event-count goal of an ending. Only endings 56, 57 and 58 have one. Over means the
    /// selector requires at least this many events, as in GetEventCount(Pension) &gt;= 3 for ending
    /// 56. The ref arguments are untouched when false is returned.
    /// </summary>
    public static bool GetGoalEventCountWithEventType(int actorEndingIndex, eEventType eventType, ref eASGType asgType, ref int goalEventCount)
    {
        switch (actorEndingIndex)
        {
            // Event goals exist only for these three endings, each tied to one event type. Every
            // other pair falls through to false.
            case 56:
                if (eventType == eEventType.Pension)
                {
                    asgType = eASGType.Over;
                    goalEventCount = 3;
                    return true;
                }
                break;
            case 57:
                if (eventType == eEventType.Pendant)
                {
                    asgType = eASGType.Over;
                    goalEventCount = 3;
                    return true;
                }
                break;
            case 58:
                if (eventType == eEventType.CharmDrug)
                {
                    asgType = eASGType.Over;
                    // Ending 58 is the only one asking for four events; the other two ask for
                    // three.
                    goalEventCount = 4;
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Item goal check for an ending. Only ending 70 has one, and it requires owning both item 31
    /// and item 35. Unlike the other goal methods, this one reads the live actor from
    /// MainGameData.Instance rather than taking a goal value.
    /// </summary>
    public static bool GetGoalEventWithItem(int actorEndingIndex)
    {
        switch (actorEndingIndex)
        {
            case 70:
                // Both items are needed. Owning just one returns false, the same result as any
                // ending other than 70.
                if (MainGameData.Instance.actor.IsOwnItem(31) && MainGameData.Instance.actor.IsOwnItem(35))
                {
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Builds the localized grade label from the four assessment scores. The branch order and the
    /// cut points must match UpdateEndingGrade, so that the label agrees with the grade the ending
    /// was picked by.
    /// </summary>
    public static string GetEndingGradeString(PPActor actor)
    {
        string text = string.Empty;
        // These four reads are the same as in UpdateEndingGrade. The label and the grade agree as
        // long as the actor does not change between the two calls.
        int martialArtsScore = actor.GetAbility(eStat.aMartialArtsAssessment);
        int houseworkScore = actor.GetAbility(eStat.aHouseworkAssessment);
        int socialityScore = actor.GetAbility(eStat.aSocialityAssessment);
        int artsScore = actor.GetAbility(eStat.aArtsAssessment);
        // A character counts as balanced only when every one of the six pairs of scores lies
        // within 50 of each other. Example: scores of 400, 390, 385 and 420 are balanced and all
        // exceed 380 but not 420, so the label is the A label of the balanced set.
        if (Mathf.Abs(martialArtsScore - houseworkScore) <= 50 && Mathf.Abs(martialArtsScore - socialityScore) <= 50 && Mathf.Abs(martialArtsScore - artsScore) <= 50 && Mathf.Abs(houseworkScore - socialityScore) <= 50 && Mathf.Abs(houseworkScore - artsScore) <= 50 && Mathf.Abs(socialityScore - artsScore) <= 50)
        {
            // The cut points are strict. A score of exactly 420 falls to the next band, and so do
            // 380, 310 and 210.
            if (martialArtsScore > 420 && houseworkScore > 420 && socialityScore > 420 && artsScore > 420)
            {
                // Example: scores of 430, 440, 425 and 450 differ by at most 25, so they are
                // balanced, and all exceed 420, giving this label.
                text = PPUtil.NSLocalizedString("종합S", string.Empty);
            }
            else if (martialArtsScore > 380 && houseworkScore > 380 && socialityScore > 380 && artsScore > 380)
            {
                text = PPUtil.NSLocalizedString("종합A", string.Empty);
            }
            else if (martialArtsScore > 310 && houseworkScore > 310 && socialityScore > 310 && artsScore > 310)
            {
                text = PPUtil.NSLocalizedString("종합B", string.Empty);
            }
            else if (martialArtsScore > 210 && houseworkScore > 210 && socialityScore > 210 && artsScore > 210)
            {
                text = PPUtil.NSLocalizedString("종합C", string.Empty);
            }
            else if (martialArtsScore > 0 && houseworkScore > 0 && socialityScore > 0 && artsScore > 0)
            {
                // Balanced scores where at least one is 210 or below but all are above 0 land
                // here. For example, 200, 180, 190 and 210 do.
                text = PPUtil.NSLocalizedString("종합D", string.Empty);
            }
            else
            {
                // This label is reached when the scores are balanced but at least one is 0 or
                // below. UpdateEndingGrade leaves totalGrade unset in the same situation.
                text = PPUtil.NSLocalizedString("종종D", string.Empty);
            }
        }
        else if (martialArtsScore >= houseworkScore && martialArtsScore >= socialityScore && martialArtsScore >= artsScore)
        {
            // Reached when the scores are not balanced and martial arts is at least as high as
            // every other score. Ties go to the first category tested, in the order martial arts,
            // arts, sociality, housework. Example: 450, 300, 300 and 450 for martial arts,
            // housework, sociality and arts are not balanced, and martial arts wins the tie with
            // arts, giving the S label of that set.
            if (martialArtsScore > 420)
            {
                text = PPUtil.NSLocalizedString("무예S", string.Empty);
            }
            else if (martialArtsScore > 380)
            {
                text = PPUtil.NSLocalizedString("무예A", string.Empty);
            }
            else if (martialArtsScore > 310)
            {
                text = PPUtil.NSLocalizedString("무예B", string.Empty);
            }
            else if (martialArtsScore > 210)
            {
                text = PPUtil.NSLocalizedString("무예C", string.Empty);
            }
            else
            {
                // This last band takes every score of 210 or below, zero and negatives included.
                // Only the balanced branch treats scores of 0 or below separately.
                text = PPUtil.NSLocalizedString("무예D", string.Empty);
            }
        }
        else if (artsScore >= martialArtsScore && artsScore >= houseworkScore && artsScore >= socialityScore)
        {
            // Arts is second in the tie order, so it wins only when martial arts is strictly
            // lower. With 300, 200, 200 and 450 for martial arts, housework, sociality and arts,
            // it gives the arts S label.
            if (artsScore > 420)
            {
                text = PPUtil.NSLocalizedString("예술S", string.Empty);
            }
            else if (artsScore > 380)
            {
                text = PPUtil.NSLocalizedString("예술A", string.Empty);
            }
            else if (artsScore > 310)
            {
                text = PPUtil.NSLocalizedString("예술B", string.Empty);
            }
            else if (artsScore > 210)
            {
                text = PPUtil.NSLocalizedString("예술C", string.Empty);
            }
            else
            {
                text = PPUtil.NSLocalizedString("예술D", string.Empty);
            }
        }
        else if (socialityScore >= martialArtsScore && socialityScore >= houseworkScore && socialityScore >= artsScore)
        {
            // Sociality is third. It needs martial arts and arts strictly below it, but it may tie
            // with housework and then wins.
            if (socialityScore > 420)
            {
                text = PPUtil.NSLocalizedString("사교S", string.Empty);
            }
            else if (socialityScore > 380)
            {
                text = PPUtil.NSLocalizedString("사교A", string.Empty);
            }
            else if (socialityScore > 310)
            {
                text = PPUtil.NSLocalizedString("사교B", string.Empty);
            }
            else if (socialityScore > 210)
            {
                text = PPUtil.NSLocalizedString("사교C", string.Empty);
            }
            else
            {
                text = PPUtil.NSLocalizedString("사교D", string.Empty);
            }
        }
        else if (houseworkScore >= martialArtsScore && houseworkScore >= socialityScore && houseworkScore >= artsScore)
        {
            // Housework is reached only when it is strictly higher than martial arts, arts and
            // sociality, because a tie with any of them was taken earlier.
            if (houseworkScore > 420)
            {
                text = PPUtil.NSLocalizedString("가사S", string.Empty);
            }
            else if (houseworkScore > 380)
            {
                text = PPUtil.NSLocalizedString("가사A", string.Empty);
            }
            else if (houseworkScore > 310)
            {
                text = PPUtil.NSLocalizedString("가사B", string.Empty);
            }
            else if (houseworkScore > 210)
            {
                text = PPUtil.NSLocalizedString("가사C", string.Empty);
            }
            else
            {
                text = PPUtil.NSLocalizedString("가사D", string.Empty);
            }
        }
        else
        {
            text = PPUtil.NSLocalizedString("모름S", string.Empty);
        }
        return text;
    }

    /// <summary>
    /// Sets exactly one of the five ref grades, 1 being best and 5 worst, and leaves the others as
    /// the caller passed them. The balanced check, the tie order and the strict cut points match
    /// GetEndingGradeString. When the scores are balanced but one of them is 0 or below, no grade
    /// is written at all.
    /// </summary>
    public static void UpdateEndingGrade(PPActor actor, ref int totalGrade, ref int martialartsGrade, ref int houseworkGrade, ref int socialityGrade, ref int artsGrade)
    {
        // The balanced test below checks all six pairs. A gap above 50 between any two scores
        // moves the character to a single category grade instead of totalGrade.
        int martialArtsScore = actor.GetAbility(eStat.aMartialArtsAssessment);
        int houseworkScore = actor.GetAbility(eStat.aHouseworkAssessment);
        int socialityScore = actor.GetAbility(eStat.aSocialityAssessment);
        int artsScore = actor.GetAbility(eStat.aArtsAssessment);
        if (Mathf.Abs(martialArtsScore - houseworkScore) <= 50 && Mathf.Abs(martialArtsScore - socialityScore) <= 50 && Mathf.Abs(martialArtsScore - artsScore) <= 50 && Mathf.Abs(houseworkScore - socialityScore) <= 50 && Mathf.Abs(houseworkScore - artsScore) <= 50 && Mathf.Abs(socialityScore - artsScore) <= 50)
        {
            if (martialArtsScore > 420 && houseworkScore > 420 && socialityScore > 420 && artsScore > 420)
            {
                // totalGrade 1 is the only grade that admits endings 63, 0 and 1 in the selector.
                // The later total branches accept ranges such as 2 or better.
                totalGrade = 1;
            }
            else if (martialArtsScore > 380 && houseworkScore > 380 && socialityScore > 380 && artsScore > 380)
            {
                totalGrade = 2;
            }
            else if (martialArtsScore > 310 && houseworkScore > 310 && socialityScore > 310 && artsScore > 310)
            {
                totalGrade = 3;
            }
            else if (martialArtsScore > 210 && houseworkScore > 210 && socialityScore > 210 && artsScore > 210)
            {
                totalGrade = 4;
            }
            else if (martialArtsScore > 0 && houseworkScore > 0 && socialityScore > 0 && artsScore > 0)
            {
                totalGrade = 5;
            }
        }
        else if (martialArtsScore >= houseworkScore && martialArtsScore >= socialityScore && martialArtsScore >= artsScore)
        {
            // Only martialartsGrade is written in this branch. In the selector, every total, arts,
            // sociality and housework test then fails, and only the martial arts group and the
            // fallback remain.
            if (martialArtsScore > 420)
            {
                martialartsGrade = 1;
            }
            else if (martialArtsScore > 380)
            {
                martialartsGrade = 2;
            }
            else if (martialArtsScore > 310)
            {
                martialartsGrade = 3;
            }
            else if (martialArtsScore > 210)
            {
                martialartsGrade = 4;
            }
            else
            {
                // Unbalanced branches always write a grade: scores of 210 or less, zero and
                // negatives included, all give 5.
                martialartsGrade = 5;
            }
        }
        else if (artsScore >= martialArtsScore && artsScore >= houseworkScore && artsScore >= socialityScore)
        {
            if (artsScore > 420)
            {
                // The tie order matches GetEndingGradeString: martial arts, arts, sociality,
                // housework.
                artsGrade = 1;
            }
            else if (artsScore > 380)
            {
                artsGrade = 2;
            }
            else if (artsScore > 310)
            {
                artsGrade = 3;
            }
            else if (artsScore > 210)
            {
                artsGrade = 4;
            }
            else
            {
                artsGrade = 5;
            }
        }
        else if (socialityScore >= martialArtsScore && socialityScore >= houseworkScore && socialityScore >= artsScore)
        {
            if (socialityScore > 420)
            {
                socialityGrade = 1;
            }
            else if (socialityScore > 380)
            {
                socialityGrade = 2;
            }
            else if (socialityScore > 310)
            {
                socialityGrade = 3;
            }
            else if (socialityScore > 210)
            {
                socialityGrade = 4;
            }
            else
            {
                socialityGrade = 5;
            }
        }
        else if (houseworkScore >= martialArtsScore && houseworkScore >= socialityScore && houseworkScore >= artsScore)
        {
            // Written only when housework is strictly the highest score of an unbalanced set. This
            // is the only way the selector's housework group, from ending 71 down, can match.
            if (houseworkScore > 420)
            {
                houseworkGrade = 1;
            }
            else if (houseworkScore > 380)
            {
                houseworkGrade = 2;
            }
            else if (houseworkScore > 310)
            {
                houseworkGrade = 3;
            }
            else if (houseworkScore > 210)
            {
                houseworkGrade = 4;
            }
            else
            {
                houseworkGrade = 5;
            }
        }
    }

    /// <summary>
    /// Premium-gem cost of an ending. The explicit case lists override the cost derived from the
    /// difficulty of the goal item.
    /// </summary>
    public static int GetRubyCount(int endingIndex)
    {
        // This range is handled before the switch, so endings 61 to 65 always cost 0. This holds
        // even though 64 and 65 are not listed in any case.
        if (endingIndex >= 61 && endingIndex <= 65)
        {
            return 0;
        }
        // Listed endings take their price from these cases without touching the goal item.
        // Example: ending 12 returns 17 and ending 49 returns 0, whatever goalDifficult1 their
        // items hold.
        switch (endingIndex)
        {
            case 52:
            case 54:
            case 55:
            case 66:
                // 31 is the top price. It equals what goalDifficult1 0 gives in the default
                // branch.
                return 31;
            case 1:
            case 8:
            case 12:
            case 13:
            case 22:
            case 23:
            case 27:
            case 28:
            case 29:
            case 36:
            case 53:
            case 60:
            case 68:
                return 17;
            case 2:
            case 3:
            case 9:
            case 20:
            case 24:
            case 25:
                return 11;
            case 7:
            case 18:
            case 19:
            case 32:
            case 33:
            case 35:
            case 49:
            case 50:
            case 67:
            case 69:
            case 70:
            case 71:
                return 0;
            // For an ending without a listed cost, the price follows goalDifficult1: 0 costs 31, 1
            // costs 17, 2 costs 11, 3 costs 5, and any other value costs nothing. A missing goal
            // item also gives a cost of 0.
            default:
                {
                    // The goal item comes from MainGameData.Instance.endingGoalArray at the
                    // ending's own index.
                    CEndingGoalItem endingGoalItemWithEndingIndex = PPEnding.getEndingGoalItemWithEndingIndex(endingIndex);
                    if (endingGoalItemWithEndingIndex != null)
                    {
                        // Example: an unlisted ending whose item has goalDifficult1 of 3 costs 5,
                        // and one with 4 or -1 costs 0.
                        switch (endingGoalItemWithEndingIndex.goalDifficult1)
                        {
                            case 0:
                                return 31;
                            case 1:
                                return 17;
                            case 2:
                                return 11;
                            case 3:
                                return 5;
                            default:
                                return 0;
                        }
                    }
                    break;
                }
        }
        // Reached only when the default branch found a null goal item, because every listed case
        // returns inside the switch.
        return 0;
    }

    /// <summary>
    /// Decides whether an ending may be chosen as far as gems go. It passes when checking is off,
    /// when endingFlags already holds 1 for the ending, or when the ending is free. Otherwise it
    /// needs isUseRuby together with gameRuby &gt;= cost. With isUseRuby false, every paid ending
    /// that is still locked fails. Nothing is deducted here.
    /// </summary>
    public static bool CheckRuby(PPActor actor, bool isCheckRuby, bool isUseRuby, int endingIndex)
    {
        // Evaluated left to right with short-circuiting. With checking off, endingFlags is never
        // read, and an unlocked ending returns before any price is computed. GetRubyCount runs at
        // most twice per call, each time repeating the goal item lookup for unlisted endings.
        // Example with cost 17: isUseRuby true with gameRuby 20 passes, and gameRuby 10 fails.
        // With isUseRuby false, the result is false whatever gameRuby is.
        return !isCheckRuby || actor.endingFlags[endingIndex] == 1 || (PPEnding.GetRubyCount(endingIndex) == 0 || ((isUseRuby || PPEnding.GetRubyCount(endingIndex) <= 0) && actor.gameRuby >= PPEnding.GetRubyCount(endingIndex)));
    }

    /// <summary>
    /// Selects the ending. The branches are tested in order and the first one that matches wins, so
    /// more specific or rarer endings must stay above the broader ones they overlap. Any ending
    /// whose gem check fails is skipped and the search falls through to the next branch. When
    /// nothing matches, the result is 34.
    /// </summary>
    public static int GetCurrentEndingIndex(PPActor actor, bool isCheckRuby, bool isUseRuby)
    {
        // -1 never survives, because each branch of the chain below, the final else included,
        // assigns an index.
        int endingIndex = -1;
        // 6 means "not graded". UpdateEndingGrade writes only one of these, so any test such as
        // "martialArtsGrade <= 5" fails for the categories that were not written.
        int totalGrade = 6;
        int martialArtsGrade = 6;
        int houseworkGrade = 6;
        int socialityGrade = 6;
        int artsGrade = 6;
        // This call must run before the chain, since every branch tests one of these grades.
        // Example: assessment scores of 430, 440, 425 and 450 give totalGrade 1 and leave the four
        // category grades at 6. Then only the total branches and the work branches can match.
        PPEnding.UpdateEndingGrade(actor, ref totalGrade, ref martialArtsGrade, ref houseworkGrade, ref socialityGrade, ref artsGrade);
        // Total masterly for each workplace, taken from the sum of its three schedules. These sums
        // drive the work endings from 37 to 48.
        int houseMasterly = actor.GetMasterly(eSchedule.tiHouseWatering) + actor.GetMasterly(eSchedule.tiHouseClean) + actor.GetMasterly(eSchedule.tiHouseKnit);
        int farmMasterly = actor.GetMasterly(eSchedule.tiFarmWatering) + actor.GetMasterly(eSchedule.tiFarmMilking) + actor.GetMasterly(eSchedule.tiFarmHarvest);
        int careMasterly = actor.GetMasterly(eSchedule.tiCareFrog) + actor.GetMasterly(eSchedule.tiCareDog) + actor.GetMasterly(eSchedule.tiCareTiger);
        int educationMasterly = actor.GetMasterly(eSchedule.tiEduElementary) + actor.GetMasterly(eSchedule.tiEduMiddle) + actor.GetMasterly(eSchedule.tiEduHigh);
        int cookMasterly = actor.GetMasterly(eSchedule.tiCookFriedEgg) + actor.GetMasterly(eSchedule.tiCookCurry) + actor.GetMasterly(eSchedule.tiCookBeef);
        int barMasterly = actor.GetMasterly(eSchedule.tiBarClean) + actor.GetMasterly(eSchedule.tiBarDance) + actor.GetMasterly(eSchedule.tiBarServing);
        // Ending 63 asks for everything ending 0 asks for and more, so it has to be tested first.
        // Otherwise ending 0 would always take it.
        if (totalGrade == 1 && actor.GetAbility(eStat.aGrace) >= 500 && actor.GetAbility(eStat.aIntelligent) >= 600 && actor.GetAbility(eStat.aMorality) >= 999 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 63))
        {
            // Each CheckRuby call sits last in its condition, so gem prices and goal items are
            // looked up only after the stat tests have passed.
            endingIndex = 63;
        }
        else if (totalGrade == 1 && actor.GetAbility(eStat.aGrace) >= 500 && actor.GetAbility(eStat.aMorality) >= 400 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 0))
        {
            // Ending 0's cost comes from its goal item through GetRubyCount's default branch,
            // while 63 lies in the free range 61 to 65. If 0 fails its gem check, the chain moves
            // on to 1.
            endingIndex = 0;
        }
        else if (totalGrade == 1 && actor.GetAbility(eStat.aGrace) >= 400 && actor.GetAbility(eStat.aMorality) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 1))
        {
            // A grade-1 character reaches this branch when Grace is 400 to 499 or Morality is 300
            // to 399, or when ending 0 failed its gem check. Example: Grace 600 with Morality 350
            // fails 0 and gets 1.
            endingIndex = 1;
        }
        else if (totalGrade <= 2 && actor.GetAbility(eStat.aIntelligent) >= 600 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 2))
        {
            // From here on, totalGrade 2 also qualifies. A grade-1 character who missed 63, 0 and
            // 1 is tested against the same branches.
            endingIndex = 2;
        }
        else if (totalGrade <= 2 && actor.GetAbility(eStat.aSensitivity) >= 600 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 52))
        {
            // Ending 2 is tried first, so with Intelligent and Sensitivity both at 600 or more the
            // result is 2, unless 2 fails its gem check. Ending 2 costs 11 while 52 costs 31.
            endingIndex = 52;
        }
        else if (totalGrade <= 2 && actor.GetAbility(eStat.aManners) >= 500 && actor.GetAbility(eStat.aGrace) >= 400 && actor.GetEventCount(eEventType.Pendant) >= 3 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 57))
        {
            // The Pendant count of three is the event goal GetGoalEventCountWithEventType reports
            // for this ending.
            endingIndex = 57;
        }
        else if (totalGrade <= 2 && actor.GetAbility(eStat.aConversation) >= 600 && actor.GetAbility(eStat.aCharm) >= 600 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 62))
        {
            endingIndex = 62;
        }
        else if (totalGrade <= 2 && actor.GetAbility(eStat.aConversation) >= 500 && actor.GetAbility(eStat.aMorality) < 300 && actor.GetEventCount(eEventType.Pension) >= 3 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 56))
        {
            // Ending 56 sits above 3 because any Conversation of 500 also meets 3's floor of 300.
            // Placed after it, 3 would take such characters first.
            endingIndex = 56;
        }
        else if (totalGrade <= 2 && actor.GetAbility(eStat.aConversation) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 3))
        {
            endingIndex = 3;
        }
        else if (totalGrade <= 3 && actor.GetAbility(eStat.aConversation) >= 150 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 4))
        {
            // totalGrade 3 now also qualifies. A grade-2 character with Conversation 200 fails 3's
            // floor of 300 and lands here.
            endingIndex = 4;
        }
        else if (totalGrade <= 3 && actor.GetAbility(eStat.aMorality) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 5))
        {
            endingIndex = 5;
        }
        else if (totalGrade <= 3 && actor.GetAbility(eStat.aIntelligent) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 6))
        {
            endingIndex = 6;
        }
        else if (totalGrade <= 4 && actor.GetAbility(eStat.aIntelligent) >= 700 && actor.GetAbility(eStat.aStamina) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 67))
        {
            // totalGrade 4 now also qualifies, so balanced grade-4 characters are first tested
            // from this branch.
            endingIndex = 67;
        }
        else if (totalGrade <= 4 && actor.GetAbility(eStat.aSensitivity) >= 300 && actor.GetAbility(eStat.aIntelligent) < 250 && actor.GetAbility(eStat.aIntelligent) >= 150 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 55))
        {
            // Ending 55 shares ending 7's Intelligent range of 150 to 249 and adds Sensitivity
            // 300. It must be tested first, or 7 would take every such character.
            endingIndex = 55;
        }
        else if (totalGrade <= 4 && actor.GetAbility(eStat.aIntelligent) < 250 && actor.GetAbility(eStat.aIntelligent) >= 150 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 7))
        {
            endingIndex = 7;
        }
        else if (artsGrade == 1 && actor.GetAbility(eStat.aIntelligent) >= 700 && actor.GetAbility(eStat.aConversation) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 8))
        {
            // The arts group is reached only by characters whose arts score led an unbalanced set.
            // artsGrade stays 6 otherwise, and every total branch above has already failed on
            // totalGrade 6.
            endingIndex = 8;
        }
        else if (artsGrade <= 2 && actor.GetAbility(eStat.aArts) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 9))
        {
            endingIndex = 9;
        }
        else if (artsGrade <= 3 && actor.GetAbility(eStat.aConversation) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 11))
        {
            endingIndex = 11;
        }
        else if (artsGrade <= 4 && actor.GetAbility(eStat.aIntelligent) >= 300 && actor.GetAbility(eStat.aConversation) < 80 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 12))
        {
            endingIndex = 12;
        }
        else if (artsGrade <= 4 && actor.GetAbility(eStat.aMorality) < 30 && actor.GetAbility(eStat.aCharm) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 28))
        {
            // 28 is tested before 13 and 27. Example, assuming the branches above fail: Morality
            // 10, Charm 250 and Arts 150 fail 28's Charm 300 and get 13. With Arts 50 instead, 13
            // fails too and 27 matches on Charm 100.
            endingIndex = 28;
        }
        else if (artsGrade <= 4 && actor.GetAbility(eStat.aCharm) >= 200 && actor.GetAbility(eStat.aArts) >= 100 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 13))
        {
            endingIndex = 13;
        }
        else if (artsGrade <= 5 && actor.GetAbility(eStat.aMorality) < 30 && actor.GetAbility(eStat.aCharm) >= 100 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 27))
        {
            // artsGrade 5 is admitted only here. An arts-graded character who matches no arts
            // branch, or fails their gem checks, fails every later group on grade 6 and ends at
            // the fallback 34.
            endingIndex = 27;
        }
        else if (socialityGrade == 1 && actor.GetAbility(eStat.aCharm) >= 999 && actor.GetAbility(eStat.aSensitivity) >= 600 && actor.GetEventCount(eEventType.CharmDrug) >= 4 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 58))
        {
            // Ending 58 needs sociality grade 1, Charm 999, Sensitivity 600 and four CharmDrug
            // events. This is the tightest test in its group, so it runs first.
            endingIndex = 58;
        }
        else if (socialityGrade == 1 && actor.GetAbility(eStat.aCharm) >= 700 && actor.GetAbility(eStat.aCharacter) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 14))
        {
            endingIndex = 14;
        }
        else if (socialityGrade <= 2 && actor.GetAbility(eStat.aCharm) >= 700 && actor.GetAbility(eStat.aConversation) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 15))
        {
            // 15 is tested before 10 because 10 needs only the Charm 700 that 15 also requires.
            endingIndex = 15;
        }
        else if (socialityGrade <= 2 && actor.GetAbility(eStat.aCharm) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 10))
        {
            endingIndex = 10;
        }
        else if (socialityGrade <= 3 && actor.GetAbility(eStat.aGrace) >= 200 && actor.GetAbility(eStat.aCharm) >= 200 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 16))
        {
            endingIndex = 16;
        }
        else if (socialityGrade <= 3 && actor.GetAbility(eStat.aGrace) >= 100 && actor.GetAbility(eStat.aCharm) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 17))
        {
            // Example: Grace 150 and Charm 350 fail 16 on Grace 200 and match 17.
            endingIndex = 17;
        }
        else if (socialityGrade <= 3 && actor.GetAbility(eStat.aConversation) >= 300 && actor.GetAbility(eStat.aSensitivity) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 64))
        {
            // Ending 64 is in the range that GetRubyCount prices at 0.
            endingIndex = 64;
        }
        else if (socialityGrade <= 4 && actor.GetAbility(eStat.aIntelligent) >= 200 && actor.GetAbility(eStat.aConversation) >= 100 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 18))
        {
            endingIndex = 18;
        }
        else if (socialityGrade <= 4 && actor.GetAbility(eStat.aStamina) >= 200 && actor.GetAbility(eStat.aHousework) >= 100 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 19))
        {
            endingIndex = 19;
        }
        else if (socialityGrade <= 5 && actor.GetAbility(eStat.aMorality) < 30 && actor.GetAbility(eStat.aStamina) < 200 && actor.GetAbility(eStat.aConversation) >= 70 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 30))
        {
            // Ending 30 is checked before 20 and 21. Between them, those two cover every Charm
            // value and would otherwise take all remaining sociality characters.
            endingIndex = 30;
        }
        else if (socialityGrade <= 5 && actor.GetAbility(eStat.aCharm) >= 150 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 20))
        {
            endingIndex = 20;
        }
        else if (socialityGrade <= 5 && actor.GetAbility(eStat.aCharm) < 150 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 21))
        {
            // A sociality character reaching here with Charm below 150 ends on 21 unless its gem
            // check fails. In that case the chain runs through to the fallback.
            endingIndex = 21;
        }
        else if (martialArtsGrade == 1 && actor.GetAbility(eStat.aMartialArts) >= 999 && actor.GetAbility(eStat.aMorality) >= 500 && actor.GetAbility(eStat.aGrace) >= 500 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 66))
        {
            // The martial arts group is reached only when martial arts led an unbalanced set.
            // Ending 66 needs MartialArts 999, so it sits above 22 and 23, whose 700 floor it
            // would also meet.
            endingIndex = 66;
        }
        else if (martialArtsGrade == 1 && actor.GetAbility(eStat.aStamina) >= 999 && actor.GetAbility(eStat.aStrength) >= 500 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 60))
        {
            endingIndex = 60;
        }
        else if (martialArtsGrade == 1 && actor.GetAbility(eStat.aMartialArts) >= 700 && actor.GetAbility(eStat.aStamina) >= 500 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 22))
        {
            endingIndex = 22;
        }
        else if (martialArtsGrade == 1 && actor.GetAbility(eStat.aMartialArts) >= 700 && actor.GetAbility(eStat.aIntelligent) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 23))
        {
            endingIndex = 23;
        }
        else if (martialArtsGrade == 1 && actor.GetAbility(eStat.aIntelligent) >= 700 && actor.GetAbility(eStat.aCharm) >= 700 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 59))
        {
            // Ending 59 belongs to this grade-1 group but tests Intelligent and Charm rather than
            // a martial arts stat.
            endingIndex = 59;
        }
        else if (martialArtsGrade <= 2 && actor.GetAbility(eStat.aStamina) >= 600 && actor.GetAbility(eStat.aMorality) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 24))
        {
            endingIndex = 24;
        }
        else if (martialArtsGrade <= 2 && actor.GetAbility(eStat.aMartialArts) >= 600 && actor.GetAbility(eStat.aStamina) < 200 && actor.GetAbility(eStat.aMorality) < 30 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 51))
        {
            // 51 needs MartialArts 600 with low Stamina and Morality. It follows 24, which asks
            // for Stamina 600, so the two cannot both match.
            endingIndex = 51;
        }
        else if (martialArtsGrade <= 2 && actor.GetAbility(eStat.aIntelligent) >= 600 && actor.GetAbility(eStat.aConversation) >= 600 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 65))
        {
            // Ending 65 is free through GetRubyCount's range check.
            endingIndex = 65;
        }
        else if (martialArtsGrade <= 3 && actor.GetAbility(eStat.aMartialArts) >= 500 && actor.GetAbility(eStat.aCharacter) >= 200 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 25))
        {
            // Ending 25 precedes 26 and 53. A character with MartialArts 500 and Character below
            // 200 goes on to the Morality split between those two.
            endingIndex = 25;
        }
        else if (martialArtsGrade <= 3 && actor.GetAbility(eStat.aMartialArts) >= 300 && actor.GetAbility(eStat.aMorality) >= 201 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 26))
        {
            endingIndex = 26;
        }
        else if (martialArtsGrade <= 3 && actor.GetAbility(eStat.aMartialArts) >= 300 && actor.GetAbility(eStat.aMorality) <= 200 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 53))
        {
            endingIndex = 53;
        }
        else if (martialArtsGrade <= 4 && actor.GetAbility(eStat.aMorality) == 0 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 36))
        {
            // Morality of exactly 0 also satisfies the Morality < 30 tests of 29 and 32, so 36
            // must come first.
            endingIndex = 36;
        }
        else if (martialArtsGrade <= 4 && actor.GetAbility(eStat.aMorality) < 30 && actor.GetAbility(eStat.aIntelligent) >= 100 && actor.GetAbility(eStat.aStrength) >= 100 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 29))
        {
            endingIndex = 29;
        }
        else if (martialArtsGrade <= 4 && actor.GetAbility(eStat.aMorality) < 30 && actor.GetAbility(eStat.aGrace) < 200 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 32))
        {
            endingIndex = 32;
        }
        else if (martialArtsGrade <= 5 && actor.GetAbility(eStat.aMartialArts) >= 100 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 33))
        {
            // martialArtsGrade 5 is admitted from here. A martial character reaching this branch
            // with MartialArts 100 or more ends on 33 if its gem check passes, and 34 and 35 catch
            // the rest.
            endingIndex = 33;
        }
        else if (martialArtsGrade <= 5 && actor.GetAbility(eStat.aMorality) < 50 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 34))
        {
            // This branch returns the same index as the fallback, but only after a gem check.
            endingIndex = 34;
        }
        else if (martialArtsGrade <= 5 && actor.GetAbility(eStat.aStrength) >= 150 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 35))
        {
            endingIndex = 35;
        }
        else if (totalGrade <= 4 && houseMasterly >= 30 && houseMasterly >= farmMasterly && houseMasterly >= careMasterly && houseMasterly >= educationMasterly && houseMasterly >= cookMasterly && houseMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 37))
        {
            // Work endings test totalGrade, so they need a balanced character who failed every
            // total branch above. Each workplace must reach 30 and be at least every other sum,
            // with ties going in the order house, farm, care, education, cook, bar. Example: house
            // 30 and farm 35, with the other sums lower, fail 37 on the farm comparison, and farm
            // gets 39.
            endingIndex = 37;
        }
        else if (totalGrade <= 4 && farmMasterly >= 30 && farmMasterly >= houseMasterly && farmMasterly >= careMasterly && farmMasterly >= educationMasterly && farmMasterly >= cookMasterly && farmMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 39))
        {
            endingIndex = 39;
        }
        else if (totalGrade <= 4 && careMasterly >= 30 && careMasterly >= houseMasterly && careMasterly >= farmMasterly && careMasterly >= educationMasterly && careMasterly >= cookMasterly && careMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 41))
        {
            endingIndex = 41;
        }
        else if (totalGrade <= 4 && educationMasterly >= 30 && educationMasterly >= houseMasterly && educationMasterly >= farmMasterly && educationMasterly >= careMasterly && educationMasterly >= cookMasterly && educationMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 43))
        {
            endingIndex = 43;
        }
        else if (totalGrade <= 4 && cookMasterly >= 30 && cookMasterly >= houseMasterly && cookMasterly >= farmMasterly && cookMasterly >= careMasterly && cookMasterly >= educationMasterly && cookMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 45))
        {
            endingIndex = 45;
        }
        else if (totalGrade <= 4 && barMasterly >= 30 && barMasterly >= houseMasterly && barMasterly >= farmMasterly && barMasterly >= careMasterly && barMasterly >= educationMasterly && barMasterly >= cookMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 47))
        {
            endingIndex = 47;
        }
        else if (totalGrade <= 5 && houseMasterly >= 10 && houseMasterly >= farmMasterly && houseMasterly >= careMasterly && houseMasterly >= educationMasterly && houseMasterly >= cookMasterly && houseMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 38))
        {
            // The second pass repeats the six checks with a floor of 10 and admits totalGrade 5.
            // Example: a grade-4 character with a house sum of 20, other sums lower, misses 37's
            // 30 and gets 38. Odd indexes from 37 to 47 are the higher tier and even ones from 38
            // to 48 the lower.
            endingIndex = 38;
        }
        else if (totalGrade <= 5 && farmMasterly >= 10 && farmMasterly >= houseMasterly && farmMasterly >= careMasterly && farmMasterly >= educationMasterly && farmMasterly >= cookMasterly && farmMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 40))
        {
            endingIndex = 40;
        }
        else if (totalGrade <= 5 && careMasterly >= 10 && careMasterly >= houseMasterly && careMasterly >= farmMasterly && careMasterly >= educationMasterly && careMasterly >= cookMasterly && careMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 42))
        {
            endingIndex = 42;
        }
        else if (totalGrade <= 5 && educationMasterly >= 10 && educationMasterly >= houseMasterly && educationMasterly >= farmMasterly && educationMasterly >= careMasterly && educationMasterly >= cookMasterly && educationMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 44))
        {
            endingIndex = 44;
        }
        else if (totalGrade <= 5 && cookMasterly >= 10 && cookMasterly >= houseMasterly && cookMasterly >= farmMasterly && cookMasterly >= careMasterly && cookMasterly >= educationMasterly && cookMasterly >= barMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 46))
        {
            endingIndex = 46;
        }
        else if (totalGrade <= 5 && barMasterly >= 10 && barMasterly >= houseMasterly && barMasterly >= farmMasterly && barMasterly >= careMasterly && barMasterly >= educationMasterly && barMasterly >= cookMasterly && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 48))
        {
            endingIndex = 48;
        }
        else if (houseworkGrade == 1 && actor.GetAbility(eStat.aSensitivity) >= 600 && actor.GetAbility(eStat.aIntelligent) >= 600 && actor.GetAbility(eStat.aMorality) >= 600 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 71))
        {
            // The housework group is reached only when housework was strictly the top score of an
            // unbalanced set, since houseworkGrade stays 6 otherwise.
            endingIndex = 71;
        }
        else if (houseworkGrade <= 2 && actor.GetAbility(eStat.aMorality) >= 700 && actor.GetAbility(eStat.aStrength) >= 400 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 61))
        {
            endingIndex = 61;
        }
        else if (houseworkGrade <= 3 && actor.GetAbility(eStat.aHousework) >= 400 && actor.GetAbility(eStat.aStamina) >= 300 && actor.GetAbility(eStat.aCharacter) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 54))
        {
            endingIndex = 54;
        }
        else if (houseworkGrade <= 4 && actor.GetAbility(eStat.aHousework) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 49))
        {
            // 49 and 50 share houseworkGrade up to 4. When Housework is 300 or more, 49 wins even
            // if Morality also reaches 300.
            endingIndex = 49;
        }
        else if (houseworkGrade <= 4 && actor.GetAbility(eStat.aMorality) >= 300 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 50))
        {
            endingIndex = 50;
        }
        else if (houseworkGrade <= 5 && actor.GetAbility(eStat.aStamina) >= 70 && PPEnding.CheckRuby(actor, isCheckRuby, isUseRuby, 31))
        {
            // houseworkGrade 5 is admitted only here.
            endingIndex = 31;
        }
        else
        {
            // Takes characters who match no branch and returns 34 without a gem check. Examples: a
            // balanced set with one score at 0 or below, which leaves every grade at 6; a balanced
            // grade-5 set with no workplace sum of 10; an arts character who fits no arts branch.
            endingIndex = 34;
        }
        return endingIndex;
    }

    /// <summary>
    /// Normal selection, where paid endings are allowed when the actor holds enough gems.
    /// </summary>
    public static int GetCurrentEndingIndex(PPActor actor)
    {
        return PPEnding.GetCurrentEndingIndex(actor, true, true);
    }

    /// <summary>
    /// Selection that ignores gem cost entirely.
    /// </summary>
    public static int GetCurrentEndingIndexWithNoCheckRuby(PPActor actor)
    {
        // The true passed for isUseRuby has no effect here, because CheckRuby returns true as soon
        // as isCheckRuby is false.
        return PPEnding.GetCurrentEndingIndex(actor, false, true);
    }

    /// <summary>
    /// Selection that allows only free or already unlocked endings.
    /// </summary>
    public static int GetCurrentEndingIndexWithNoUseRuby(PPActor actor)
    {
        // Here gameRuby is never enough on its own: a paid ending passes only through its
        // endingFlags entry.
        return PPEnding.GetCurrentEndingIndex(actor, true, false);
    }

    /// <summary>
    /// Returns the goal name, or null when the array slot holds no item.
    /// </summary>
    public static string GetEndingGoalString(int endingGoalIndex)
    {
        // The cast passes a null slot through as null, which the check below turns into a null
        // result. This array is the same one that the other lookups index by ending index.
        CEndingGoalItem cendingGoalItem = (CEndingGoalItem)MainGameData.Instance.endingGoalArray[endingGoalIndex];
        if (cendingGoalItem != null)
        {
            return cendingGoalItem.goalName;
        }
        return null;
    }

    /// <summary>
    /// Difficulty text for an ending. It is an instance method, unlike the rest of this class.
    /// goalDifficult2 set to -1 means the ending has a single difficulty; otherwise both are shown,
    /// separated by a comma. A missing item gives "unknown".
    /// </summary>
    public string getDifficultStringWithEndingIndex(int endingIndex)
    {
        string result = "unknown";
        CEndingGoalItem cendingGoalItem = (CEndingGoalItem)MainGameData.Instance.endingGoalArray[endingIndex];
        if (cendingGoalItem != null)
        {
            if (cendingGoalItem.goalDifficult2 != -1)
            {
                // Example: goalDifficult1 of 1 and goalDifficult2 of 3 give the labels for indexes
                // 1 and 3, joined by a comma with no space.
                result = string.Format("{0},{1}", PPEnding.getDifficultStringWithDifficultIndex(cendingGoalItem.goalDifficult1), PPEnding.getDifficultStringWithDifficultIndex(cendingGoalItem.goalDifficult2));
            }
            else
            {
                result = PPEnding.getDifficultStringWithDifficultIndex(cendingGoalItem.goalDifficult1);
            }
        }
        return result;
    }

    /// <summary>
    /// Same lookup as GetEndingGoalString and getDifficultStringWithEndingIndex, but it returns the
    /// item itself, and a null slot comes back as null. GetRubyCount relies on it to price unlisted
    /// endings.
    /// </summary>
    public static CEndingGoalItem getEndingGoalItemWithEndingIndex(int endingIndex)
    {
        return (CEndingGoalItem)MainGameData.Instance.endingGoalArray[endingIndex];
    }

    /// <summary>
    /// Grades a single stat read from the live actor using the same strict cut points as
    /// UpdateEndingGrade: above 420 is 1, above 380 is 2, above 310 is 3, above 210 is 4, and
    /// anything else is 5. Example: a score of 381 gives 2. The integer argument is cast straight
    /// to eStat.
    /// </summary>
    public static int getAssessmentGradeWithAssessmentIndex(int assessmentIndex)
    {
        // Unlike UpdateEndingGrade, there is no balanced check and no choice of category. Any stat
        // can be graded, and the value comes from the singleton actor rather than an argument.
        int score = MainGameData.Instance.actor.GetAbility((eStat)assessmentIndex);
        int result;
        if (score > 420)
        {
            result = 1;
        }
        else if (score > 380)
        {
            result = 2;
        }
        else if (score > 310)
        {
            result = 3;
        }
        else if (score > 210)
        {
            result = 4;
        }
        else
        {
            result = 5;
        }
        return result;
    }

    /// <summary>
    /// Maps the difficulty indexes 0 to 3 to their labels. Every other value, including negative
    /// ones, gets the last label.
    /// </summary>
    public static string getDifficultStringWithDifficultIndex(int difficultIndex)
    {
        // Example: a goalDifficult1 of 2 shows the third label, and the same index costs 11 gems
        // in GetRubyCount's default branch.
        if (difficultIndex == 0)
        {
            return PPUtil.NSLocalizedString("최상", "게임난이도");
        }
        if (difficultIndex == 1)
        {
            return PPUtil.NSLocalizedString("상", "게임난이도");
        }
        if (difficultIndex == 2)
        {
            return PPUtil.NSLocalizedString("보통", "게임난이도");
        }
        if (difficultIndex == 3)
        {
            return PPUtil.NSLocalizedString("하", "게임난이도");
        }
        return PPUtil.NSLocalizedString("최하", "게임난이도");
    }

    /// <summary>
    /// Course group of an ending. Any index that is not listed, such as 4, 6, 7, 12, 18 or 19,
    /// falls to group 2.
    /// </summary>
    public static int getEndingCourse(int _endingIndex)
    {
        // Example: ending 0 is the only index in group 0, ending 21 gives 6, and ending 40, which
        // no case lists, gives 2.
        switch (_endingIndex)
        {
            case 0:
                return 0;
            case 1:
            case 2:
            case 3:
            case 5:
            case 14:
            case 22:
            case 23:
            case 24:
            case 25:
            case 52:
            case 54:
                return 1;
            case 8:
            case 9:
            case 10:
            case 11:
            case 15:
            case 37:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 62:
            case 66:
            case 68:
            case 70:
            case 71:
                return 3;
            case 13:
            case 29:
            case 30:
            case 32:
            case 35:
            case 36:
            case 51:
            case 53:
            case 65:
            case 67:
                return 4;
            case 16:
            case 17:
            case 20:
            case 27:
            case 28:
            case 61:
            case 69:
                return 5;
            case 21:
            case 34:
                return 6;
            default:
                return 2;
        }
    }
}
