/*
 * Builds a fixed table from item names to ushort location numbers and answers lookups on it
 * through Locate. The constructor fills the table and nothing changes it afterwards, so every
 * Device_Mapper holds the same entries. The highest value below 1000 is 730 for
 * map_ZoneResetDelay, the last location inside Device_Map.config_size of 731. Grouped entries
 * ending in a single digit store the group's base number times ten plus that digit, and several
 * names share one number, so a returned value is not always a plain location and two keys can give
 * the same answer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace interface_Z16
{
    ///<summary>
    /// Used to Locate Device_Map memory location for specific item(string)
    ///</summary>
    class Device_Mapper
    {
        /// <summary>
        /// Keyed with the default string comparer, so lookups are case-sensitive and ordinal;
        /// values are ushort, so every literal added below must fit in 0 to 65535 or the Add call
        /// will not compile.
        /// </summary>
        IDictionary<String, ushort> Dic;
        public Device_Mapper()
        {
            // A new table is built per instance and nothing is shared statically, so each
            // Device_Mapper runs all of these Add calls when it is constructed.
            Dic = new Dictionary<String, ushort>();
            // Dictionary.Add throws ArgumentException on a repeated key, so a name that already
            // appears in this list would make the constructor fail; repeating a value under a new
            // name is allowed and is done below.
            Dic.Add("map_ZoneAreas0", 0);
            Dic.Add("map_ZoneAreas1", 1);
            Dic.Add("map_ZoneAreas2", 2);
            Dic.Add("map_ZoneAreas3", 3);
            // Both zone option groups follow the base-times-ten-plus-digit pattern:
            // map_ZoneOptions1n uses base 16 (160 to 167) and map_ZoneOptions2n uses base 32 (320
            // to 327), while the zone area entries above use base 0, giving 0 to 3.
            Dic.Add("map_ZoneOptions10", 160);
            Dic.Add("map_ZoneOptions11", 161);
            Dic.Add("map_ZoneOptions12", 162);
            Dic.Add("map_ZoneOptions13", 163);
            Dic.Add("map_ZoneOptions14", 164);
            Dic.Add("map_ZoneOptions15", 165);
            Dic.Add("map_ZoneOptions16", 166);
            Dic.Add("map_ZoneOptions17", 167);
            Dic.Add("map_ZoneOptions20", 320);
            Dic.Add("map_ZoneOptions21", 321);
            Dic.Add("map_ZoneOptions22", 322);
            Dic.Add("map_ZoneOptions23", 323);
            Dic.Add("map_ZoneOptions24", 324);
            Dic.Add("map_ZoneOptions25", 325);
            Dic.Add("map_ZoneOptions26", 326);
            Dic.Add("map_ZoneOptions27", 327);
            // map_Output_Time at 48 lies five locations before map_OutputOptions at 53, leaving 49
            // to 52 without names in this table.
            Dic.Add("map_Output_Time", 48);
            Dic.Add("map_OutputOptions", 53);
            // Each map_OutputOptionsN is 53 times ten plus N, e.g. map_OutputOptions5 = 530 + 5 =
            // 535; the plain map_OutputOptions entry above holds the base 53 itself.
            Dic.Add("map_OutputOptions0", 530);
            Dic.Add("map_OutputOptions1", 531);
            Dic.Add("map_OutputOptions2", 532);
            Dic.Add("map_OutputOptions3", 533);
            Dic.Add("map_OutputOptions4", 534);
            Dic.Add("map_OutputOptions5", 535);
            Dic.Add("map_OutputOptions6", 536);
            Dic.Add("map_OutputOptions7", 537);
            // Output events take one location each, 26 entries from 58 up to
            // map_Output_Events_Opening at 83; map_Output_Events names the first of them and so
            // shares 58 with the next key.
            Dic.Add("map_Output_Events", 58);
            // This key uses the singular Event where its neighbours use Events, so a lookup
            // spelled map_Output_Events_ZoneAlarm is not found and Locate throws.
            Dic.Add("map_Output_Event_ZoneAlarm", 58);
            Dic.Add("map_Output_Events_ZoneSmoke", 59);
            Dic.Add("map_Output_Events_ZoneTamper", 60);
            Dic.Add("map_Output_Events_ZoneBypass", 61);
            Dic.Add("map_Output_Events_Duress", 62);
            Dic.Add("map_Output_Events_ZoneShutdown", 63);
            Dic.Add("map_Output_Events_Zone24Hr", 64);
            Dic.Add("map_Output_Events_PanicSpare", 65);
            Dic.Add("map_Output_Events_2KPanic", 66);
            Dic.Add("map_Output_Events_FirePanic", 67);
            Dic.Add("map_Output_Events_MedicPanic", 68);
            Dic.Add("map_Output_Events_NightPanic", 69);
            Dic.Add("map_Output_Events_ArmFailed", 70);
            Dic.Add("map_Output_Events_ArmTimeChanged", 71);
            Dic.Add("map_Output_Events_UsercodeChanged", 72);
            Dic.Add("map_Output_Events_UserTest", 73);
            Dic.Add("map_Output_Events_PeriodicTest", 74);
            Dic.Add("map_Output_Events_LineFailure", 75);
            Dic.Add("map_Output_Events_CommsFailure", 76);
            Dic.Add("map_Output_Events_MainsFailure", 77);
            Dic.Add("map_Output_Events_BatteryFailure", 78);
            Dic.Add("map_Output_Events_AuxPowerFault", 79);
            Dic.Add("map_Output_Events_OutputFault", 80);
            Dic.Add("map_Output_Events_InstallerEntered", 81);
            Dic.Add("map_Output_Events_ClockAdjusted", 82);
            Dic.Add("map_Output_Events_Opening", 83);
            // Base 84 is the one value between map_Output_Events_Opening at 83 and
            // map_Phone_Number1 at 85, and the eight entries take 840 to 847 from it.
            Dic.Add("map_Misc_Options0", 840);
            Dic.Add("map_Misc_Options1", 841);
            Dic.Add("map_Misc_Options2", 842);
            Dic.Add("map_Misc_Options3", 843);
            Dic.Add("map_Misc_Options4", 844);
            Dic.Add("map_Misc_Options5", 845);
            Dic.Add("map_Misc_Options6", 846);
            Dic.Add("map_Misc_Options7", 847);
            // Start locations step by ten, 85 + 10 × (n − 1) for map_Phone_Numbern, giving 135 for
            // the sixth; the next base used, by the phone area groups, is 145.
            Dic.Add("map_Phone_Number1", 85);
            Dic.Add("map_Phone_Number2", 95);
            Dic.Add("map_Phone_Number3", 105);
            Dic.Add("map_Phone_Number4", 115);
            Dic.Add("map_Phone_Number5", 125);
            Dic.Add("map_Phone_Number6", 135);
            // The six per-phone area groups use bases 145 through 150, one per phone, with digits
            // 0 to 3 each: map_Phone3_Areas2 is 147 × 10 + 2 = 1472.
            Dic.Add("map_Phone1_Areas0", 1450);
            Dic.Add("map_Phone1_Areas1", 1451);
            Dic.Add("map_Phone1_Areas2", 1452);
            Dic.Add("map_Phone1_Areas3", 1453);
            Dic.Add("map_Phone2_Areas0", 1460);
            Dic.Add("map_Phone2_Areas1", 1461);
            Dic.Add("map_Phone2_Areas2", 1462);
            Dic.Add("map_Phone2_Areas3", 1463);
            Dic.Add("map_Phone3_Areas0", 1470);
            Dic.Add("map_Phone3_Areas1", 1471);
            Dic.Add("map_Phone3_Areas2", 1472);
            Dic.Add("map_Phone3_Areas3", 1473);
            Dic.Add("map_Phone4_Areas0", 1480);
            Dic.Add("map_Phone4_Areas1", 1481);
            Dic.Add("map_Phone4_Areas2", 1482);
            Dic.Add("map_Phone4_Areas3", 1483);
            Dic.Add("map_Phone5_Areas0", 1490);
            Dic.Add("map_Phone5_Areas1", 1491);
            Dic.Add("map_Phone5_Areas2", 1492);
            Dic.Add("map_Phone5_Areas3", 1493);
            Dic.Add("map_Phone6_Areas0", 1500);
            Dic.Add("map_Phone6_Areas1", 1501);
            Dic.Add("map_Phone6_Areas2", 1502);
            Dic.Add("map_Phone6_Areas3", 1503);
            // A single entry at 156, after 151 to 155, which no key in this table names.
            Dic.Add("map_User_Code", 156);
            // Account entries are two apart, 352 to 358, and map_NonAlarmAccount,
            // map_Microcom_Code and map_InactivityArmDelay continue the same stride at 360, 362
            // and 364.
            Dic.Add("map_AccountA", 352);
            Dic.Add("map_AccountB", 354);
            Dic.Add("map_AccountC", 356);
            Dic.Add("map_AccountD", 358);
            Dic.Add("map_NonAlarmAccount", 360);
            Dic.Add("map_Microcom_Code", 362);
            Dic.Add("map_InactivityArmDelay", 364);
            // map_AutoArmTime at 366 and map_AutoDisarmTime at 374 are eight apart, as are 374 and
            // map_TestTime at 382.
            Dic.Add("map_AutoArmTime", 366);
            Dic.Add("map_AutoDisarmTime", 374);
            Dic.Add("map_TestTime", 382);
            // From the pager digits at 384, single locations follow one after another up to
            // map_LineTestMode at 391; map_TestHours at 392 is two before map_Format1 at 394.
            Dic.Add("map_PagerStartDigit", 384);
            Dic.Add("map_PagerSpaceDigit", 385);
            Dic.Add("map_PagerStopDigit", 386);
            Dic.Add("map_CommsTimeout", 387);
            Dic.Add("map_AnswerRings", 388);
            Dic.Add("map_FaxDefeat", 389);
            Dic.Add("map_DialCycles", 390);
            Dic.Add("map_LineTestMode", 391);
            Dic.Add("map_TestHours", 392);
            // Per-phone entries indexed 1 to 6 are consecutive: map_Formatn = 393 + n and
            // map_Attemptsn = 399 + n, so map_Attempts4 is 403.
            Dic.Add("map_Format1", 394);
            Dic.Add("map_Format2", 395);
            Dic.Add("map_Format3", 396);
            Dic.Add("map_Format4", 397);
            Dic.Add("map_Format5", 398);
            Dic.Add("map_Format6", 399);
            Dic.Add("map_Attempts1", 400);
            Dic.Add("map_Attempts2", 401);
            Dic.Add("map_Attempts3", 402);
            Dic.Add("map_Attempts4", 403);
            Dic.Add("map_Attempts5", 404);
            Dic.Add("map_Attempts6", 405);
            // Per-area delays use letters A to D in order, four consecutive locations per kind,
            // from map_ExitDelayA at 406 to map_StayEntryDelayD at 421, with map_SwingerCount
            // continuing at 422.
            Dic.Add("map_ExitDelayA", 406);
            Dic.Add("map_ExitDelayB", 407);
            Dic.Add("map_ExitDelayC", 408);
            Dic.Add("map_ExitDelayD", 409);
            Dic.Add("map_EntryDelayA", 410);
            Dic.Add("map_EntryDelayB", 411);
            Dic.Add("map_EntryDelayC", 412);
            Dic.Add("map_EntryDelayD", 413);
            Dic.Add("map_AltEntryDelayA", 414);
            Dic.Add("map_AltEntryDelayB", 415);
            Dic.Add("map_AltEntryDelayC", 416);
            Dic.Add("map_AltEntryDelayD", 417);
            Dic.Add("map_StayEntryDelayA", 418);
            Dic.Add("map_StayEntryDelayB", 419);
            Dic.Add("map_StayEntryDelayC", 420);
            Dic.Add("map_StayEntryDelayD", 421);
            Dic.Add("map_SwingerCount", 422);
            Dic.Add("map_KnockMode", 423);
            Dic.Add("map_KnockTime", 424);
            // map_Debounce_Time at 425 is followed by map_CustomKeyF1 at 441, so 426 to 440 have
            // no key in this table.
            Dic.Add("map_Debounce_Time", 425);
            // CustomKeyArm at 445 is listed out of order, between F3 at 443 and Panic at 444.
            Dic.Add("map_CustomKeyF1", 441);
            Dic.Add("map_CustomKeyF2", 442);
            Dic.Add("map_CustomKeyF3", 443);
            Dic.Add("map_CustomKeyArm", 445);
            Dic.Add("map_CustomKeyPanic", 444);
            Dic.Add("map_DialMode", 446);
            // Bases 447, 448 and 449 directly follow map_DialMode at 446, and each is expanded
            // with the times-ten-plus-digit rule, e.g. map_CommsOptions6 = 448 × 10 + 6 = 4486.
            Dic.Add("map_ForcedArming0", 4470);
            Dic.Add("map_ForcedArming1", 4471);
            Dic.Add("map_ForcedArming2", 4472);
            Dic.Add("map_ForcedArming3", 4473);
            Dic.Add("map_CommsOptions0", 4480);
            Dic.Add("map_CommsOptions1", 4481);
            Dic.Add("map_CommsOptions2", 4482);
            Dic.Add("map_CommsOptions3", 4483);
            Dic.Add("map_CommsOptions4", 4484);
            Dic.Add("map_CommsOptions5", 4485);
            Dic.Add("map_CommsOptions6", 4486);
            Dic.Add("map_CommsOptions7", 4487);
            Dic.Add("map_UserAreaBits0", 4490);
            Dic.Add("map_UserAreaBits1", 4491);
            Dic.Add("map_UserAreaBits2", 4492);
            Dic.Add("map_UserAreaBits3", 4493);
            // map_UserOption1n uses base 498, so map_UserOption13 is 4983; the 1 in the key is
            // part of the name, not the appended digit.
            Dic.Add("map_UserOption10", 4980);
            Dic.Add("map_UserOption11", 4981);
            Dic.Add("map_UserOption12", 4982);
            Dic.Add("map_UserOption13", 4983);
            Dic.Add("map_UserOption14", 4984);
            Dic.Add("map_UserOption15", 4985);
            Dic.Add("map_UserOption16", 4986);
            Dic.Add("map_UserOption17", 4987);
            // map_OutputAreas keeps its plain base 547, as map_OutputOptions keeps 53, and its
            // five digit entries run from 5470 to 5474.
            Dic.Add("map_OutputAreas", 547);
            Dic.Add("map_OutputAreas0", 5470);
            Dic.Add("map_OutputAreas1", 5471);
            Dic.Add("map_OutputAreas2", 5472);
            Dic.Add("map_OutputAreas3", 5473);
            Dic.Add("map_OutputAreas4", 5474);
            // Bases 552 and 553 carry area digits 0 to 3 plus a pre-alert entry on digit 7 (5527
            // and 5537); digits 4 to 6 of these bases have no key.
            Dic.Add("map_AutoDisarmAreas0", 5520);
            Dic.Add("map_AutoDisarmAreas1", 5521);
            Dic.Add("map_AutoDisarmAreas2", 5522);
            Dic.Add("map_AutoDisarmAreas3", 5523);
            Dic.Add("map_AutoDisarmPrealert", 5527);
            Dic.Add("map_InactivityArmAreas0", 5530);
            Dic.Add("map_InactivityArmAreas1", 5531);
            Dic.Add("map_InactivityArmAreas2", 5532);
            Dic.Add("map_InactivityArmAreas3", 5533);
            Dic.Add("map_InactivityPreAlert", 5537);
            // map_Cid_Ev_ entries take one location each, 30 in all, from 554 to 583, directly
            // after base 553.
            Dic.Add("map_Cid_Ev_ZoneAlarm", 554);
            Dic.Add("map_Cid_Ev_ZoneSmoke", 555);
            Dic.Add("map_Cid_Ev_Tamper", 556);
            Dic.Add("map_Cid_Ev_Bypass", 557);
            Dic.Add("map_Cid_Ev_Duress", 558);
            Dic.Add("map_Cid_Ev_Shutdown", 559);
            Dic.Add("map_Cid_Ev_Zone24Hr", 560);
            Dic.Add("map_Cid_Ev_PanicSpare", 561);
            Dic.Add("map_Cid_Ev_K2Panic", 562);
            Dic.Add("map_Cid_Ev_FirePanic", 563);
            Dic.Add("map_Cid_Ev_Medical", 564);
            Dic.Add("map_Cid_Ev_NightPanic", 565);
            Dic.Add("map_Cid_Ev_ArmFailed", 566);
            Dic.Add("map_Cid_Ev_ArmTimeChanged", 567);
            Dic.Add("map_Cid_Ev_UserCodeChanged", 568);
            Dic.Add("map_Cid_Ev_UserInitiatedTest", 569);
            Dic.Add("map_Cid_Ev_PeriodicTest", 570);
            Dic.Add("map_Cid_Ev_LineFailure", 571);
            Dic.Add("map_Cid_Ev_CommsFailure", 572);
            Dic.Add("map_Cid_Ev_MainsFailure", 573);
            Dic.Add("map_Cid_Ev_BatteryFailure", 574);
            Dic.Add("map_Cid_Ev_AuxPowerFault", 575);
            Dic.Add("map_Cid_Ev_AlarmOutFault", 576);
            Dic.Add("map_Cid_Ev_InstallerCodeEntered", 577);
            Dic.Add("map_Cid_Ev_ClockAdjusted", 578);
            Dic.Add("map_Cid_Ev_Opening", 579);
            Dic.Add("map_Cid_Ev_QuickArm", 580);
            Dic.Add("map_Cid_Ev_AutoArm", 581);
            Dic.Add("map_Cid_Ev_KeyswArm", 582);
            Dic.Add("map_Cid_Ev_LastOpenClose", 583);
            // map_CidCodes and map_CidCodes0 to 29 repeat the same 30 locations by index:
            // map_CidCodesn is 554 + n, so map_CidCodes13 returns 567, the same value as
            // map_Cid_Ev_ArmTimeChanged. Changing one list without the other breaks that
            // agreement.
            Dic.Add("map_CidCodes", 554);
            Dic.Add("map_CidCodes0", 554);
            Dic.Add("map_CidCodes1", 555);
            Dic.Add("map_CidCodes2", 556);
            Dic.Add("map_CidCodes3", 557);
            Dic.Add("map_CidCodes4", 558);
            Dic.Add("map_CidCodes5", 559);
            Dic.Add("map_CidCodes6", 560);
            Dic.Add("map_CidCodes7", 561);
            Dic.Add("map_CidCodes8", 562);
            Dic.Add("map_CidCodes9", 563);
            Dic.Add("map_CidCodes10", 564);
            Dic.Add("map_CidCodes11", 565);
            Dic.Add("map_CidCodes12", 566);
            Dic.Add("map_CidCodes13", 567);
            Dic.Add("map_CidCodes14", 568);
            Dic.Add("map_CidCodes15", 569);
            Dic.Add("map_CidCodes16", 570);
            Dic.Add("map_CidCodes17", 571);
            Dic.Add("map_CidCodes18", 572);
            Dic.Add("map_CidCodes19", 573);
            Dic.Add("map_CidCodes20", 574);
            Dic.Add("map_CidCodes21", 575);
            Dic.Add("map_CidCodes22", 576);
            Dic.Add("map_CidCodes23", 577);
            Dic.Add("map_CidCodes24", 578);
            Dic.Add("map_CidCodes25", 579);
            Dic.Add("map_CidCodes26", 580);
            Dic.Add("map_CidCodes27", 581);
            Dic.Add("map_CidCodes28", 582);
            Dic.Add("map_CidCodes29", 583);
            // Zone entries are numbered 1 to 16 and follow straight on from 583: map_CidZonen is
            // 583 + n, so zone 16 lands on 599.
            Dic.Add("map_CidZone1", 584);
            Dic.Add("map_CidZone2", 585);
            Dic.Add("map_CidZone3", 586);
            Dic.Add("map_CidZone4", 587);
            Dic.Add("map_CidZone5", 588);
            Dic.Add("map_CidZone6", 589);
            Dic.Add("map_CidZone7", 590);
            Dic.Add("map_CidZone8", 591);
            Dic.Add("map_CidZone9", 592);
            Dic.Add("map_CidZone10", 593);
            Dic.Add("map_CidZone11", 594);
            Dic.Add("map_CidZone12", 595);
            Dic.Add("map_CidZone13", 596);
            Dic.Add("map_CidZone14", 597);
            Dic.Add("map_CidZone15", 598);
            Dic.Add("map_CidZone16", 599);
            // map_D42Codes aliases the first event entry at 600; the 48 event entries run
            // consecutively to map_D42Codes_Ev_EndMarker at 647, and their first 30 follow the
            // same event order as the map_Cid_Ev_ list.
            Dic.Add("map_D42Codes", 600);
            Dic.Add("map_D42Codes_Ev_ZoneAlarm", 600);
            Dic.Add("map_D42Codes_Ev_ZoneSmoke", 601);
            Dic.Add("map_D42Codes_Ev_Tamper", 602);
            Dic.Add("map_D42Codes_Ev_Bypass", 603);
            Dic.Add("map_D42Codes_Ev_Duress", 604);
            Dic.Add("map_D42Codes_Ev_Shutdown", 605);
            Dic.Add("map_D42Codes_Ev_Zone24Hr", 606);
            Dic.Add("map_D42Codes_Ev_PanicSpare", 607);
            Dic.Add("map_D42Codes_Ev_K2Panic", 608);
            Dic.Add("map_D42Codes_Ev_FirePanic", 609);
            Dic.Add("map_D42Codes_Ev_Medical", 610);
            Dic.Add("map_D42Codes_Ev_NightPanic", 611);
            Dic.Add("map_D42Codes_Ev_ArmFailed", 612);
            Dic.Add("map_D42Codes_Ev_ArmTimeChanged", 613);
            Dic.Add("map_D42Codes_Ev_UserCodeChanged", 614);
            Dic.Add("map_D42Codes_Ev_UserInitiatedTest", 615);
            Dic.Add("map_D42Codes_Ev_PeriodicTest", 616);
            Dic.Add("map_D42Codes_Ev_LineFailure", 617);
            Dic.Add("map_D42Codes_Ev_CommsFailure", 618);
            Dic.Add("map_D42Codes_Ev_MainsFailure", 619);
            Dic.Add("map_D42Codes_Ev_BatteryFailure", 620);
            Dic.Add("map_D42Codes_Ev_AuxPowerFault", 621);
            Dic.Add("map_D42Codes_Ev_AlarmOutFault", 622);
            Dic.Add("map_D42Codes_Ev_InstallerCodeEntered", 623);
            Dic.Add("map_D42Codes_Ev_ClockAdjusted", 624);
            Dic.Add("map_D42Codes_Ev_Opening", 625);
            Dic.Add("map_D42Codes_Ev_QuickArm", 626);
            Dic.Add("map_D42Codes_Ev_AutoArm", 627);
            Dic.Add("map_D42Codes_Ev_KeyswArm", 628);
            Dic.Add("map_D42Codes_Ev_LastOpenClose", 629);
            // Restore entries take 630 to 646, 17 in all, covering only some of the events above;
            // their order differs from the forward list, with RestoreAutoArm and RestoreKeyswArm
            // before RestoreQuickArm.
            Dic.Add("map_D42Codes_Ev_RestoreZoneAlarm", 630);
            Dic.Add("map_D42Codes_Ev_RestoreZoneSmoke", 631);
            Dic.Add("map_D42Codes_Ev_RestoreTamper", 632);
            Dic.Add("map_D42Codes_Ev_RestoreBypass", 633);
            Dic.Add("map_D42Codes_Ev_RestoreShutdown", 634);
            Dic.Add("map_D42Codes_Ev_RestoreZone24Hr", 635);
            Dic.Add("map_D42Codes_Ev_RestoreLineFailure", 636);
            Dic.Add("map_D42Codes_Ev_RestoreCommsFailure", 637);
            Dic.Add("map_D42Codes_Ev_RestoreMainsFailure", 638);
            Dic.Add("map_D42Codes_Ev_RestoreBatteryFailure", 639);
            Dic.Add("map_D42Codes_Ev_RestoreAuxPowerFault", 640);
            Dic.Add("map_D42Codes_Ev_RestoreAlarmOutFault", 641);
            Dic.Add("map_D42Codes_Ev_RestoreOpening", 642);
            Dic.Add("map_D42Codes_Ev_RestoreLastOc", 643);
            Dic.Add("map_D42Codes_Ev_RestoreAutoArm", 644);
            Dic.Add("map_D42Codes_Ev_RestoreKeyswArm", 645);
            Dic.Add("map_D42Codes_Ev_RestoreQuickArm", 646);
            Dic.Add("map_D42Codes_Ev_EndMarker", 647);
            // Zone alarm entries start at 696, leaving 648 to 695 without keys after the end
            // marker; map_D42ZoneAlarmn is 695 + n and map_D42ZoneRestoren is 711 + n, e.g. zone
            // 16 restore at 727.
            Dic.Add("map_D42ZoneAlarm1", 696);
            Dic.Add("map_D42ZoneAlarm2", 697);
            Dic.Add("map_D42ZoneAlarm3", 698);
            Dic.Add("map_D42ZoneAlarm4", 699);
            Dic.Add("map_D42ZoneAlarm5", 700);
            Dic.Add("map_D42ZoneAlarm6", 701);
            Dic.Add("map_D42ZoneAlarm7", 702);
            Dic.Add("map_D42ZoneAlarm8", 703);
            Dic.Add("map_D42ZoneAlarm9", 704);
            Dic.Add("map_D42ZoneAlarm10", 705);
            Dic.Add("map_D42ZoneAlarm11", 706);
            Dic.Add("map_D42ZoneAlarm12", 707);
            Dic.Add("map_D42ZoneAlarm13", 708);
            Dic.Add("map_D42ZoneAlarm14", 709);
            Dic.Add("map_D42ZoneAlarm15", 710);
            Dic.Add("map_D42ZoneAlarm16", 711);
            Dic.Add("map_D42ZoneRestore1", 712);
            Dic.Add("map_D42ZoneRestore2", 713);
            Dic.Add("map_D42ZoneRestore3", 714);
            Dic.Add("map_D42ZoneRestore4", 715);
            Dic.Add("map_D42ZoneRestore5", 716);
            Dic.Add("map_D42ZoneRestore6", 717);
            Dic.Add("map_D42ZoneRestore7", 718);
            Dic.Add("map_D42ZoneRestore8", 719);
            Dic.Add("map_D42ZoneRestore9", 720);
            Dic.Add("map_D42ZoneRestore10", 721);
            Dic.Add("map_D42ZoneRestore11", 722);
            Dic.Add("map_D42ZoneRestore12", 723);
            Dic.Add("map_D42ZoneRestore13", 724);
            Dic.Add("map_D42ZoneRestore14", 725);
            Dic.Add("map_D42ZoneRestore15", 726);
            Dic.Add("map_D42ZoneRestore16", 727);
            // The last three entries end the table at 728, 729 and 730; 730 is the last index
            // inside Device_Map.config_size of 731, so a new entry past it would fall outside that
            // range.
            Dic.Add("map_check", 728);
            Dic.Add("map_SelectiveDial", 729);
            Dic.Add("map_ZoneResetDelay", 730);

        }
        ///<summary>
        /// Access selected Device_Map location
        ///</summary>
        public ushort Locate(String key)
        {
            // The indexer throws KeyNotFoundException for an unknown or misspelled name and
            // ArgumentNullException for null, rather than returning a default. The value comes
            // back as stored, so for digit-suffixed keys the caller gets the combined number, e.g.
            // 5473 for map_OutputAreas3, not the base 547.
            return Dic[key];
        }


    }
}
