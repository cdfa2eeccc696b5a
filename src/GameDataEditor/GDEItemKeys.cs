/*
 * Names the game data's item keys as string constants, each prefixed by its kind of entry, for
 * passing to the data classes' constructors. For example, Bunber's reveal state builds its soul's
 * GDEPickupData from Pickup_mediumSoul, and a charm key given to GDECharmData reads that charm's
 * description.
 */
namespace GameDataEditor
{
    public static class GDEItemKeys
    {
        /// <summary>
        /// Charm keys, for building GDECharmData and reading a charm's description.
        /// </summary>
        public const string Charm_lillipadCharm = "lillipadCharm";
        public const string Charm_peppermintOfSouls = "peppermintOfSouls";
        public const string Charm_pupCharm = "pupCharm";
        public const string Charm_wingCharm = "wingCharm";
        /// <summary>
        /// Sorted as text, so introCutscene_10 through _16 sit between _1 and _4; GDEDialogueData
        /// takes any of these to read paragraphs.
        /// </summary>
        public const string Dialogue_introCutscene_1 = "introCutscene_1";
        public const string Dialogue_introCutscene_10 = "introCutscene_10";
        public const string Dialogue_introCutscene_11 = "introCutscene_11";
        public const string Dialogue_introCutscene_12 = "introCutscene_12";
        public const string Dialogue_introCutscene_13 = "introCutscene_13";
        public const string Dialogue_introCutscene_14 = "introCutscene_14";
        public const string Dialogue_introCutscene_15 = "introCutscene_15";
        public const string Dialogue_introCutscene_16 = "introCutscene_16";
        public const string Dialogue_introCutscene_4 = "introCutscene_4";
        public const string Dialogue_introCutscene_5 = "introCutscene_5";
        public const string Dialogue_introCutscene_6 = "introCutscene_6";
        public const string Dialogue_introCutscene_7 = "introCutscene_7";
        public const string Dialogue_introCutscene_8 = "introCutscene_8";
        public const string Dialogue_introCutscene_9 = "introCutscene_9";
        /// <summary>
        /// Named in a different pattern from the introCutscene series above.
        /// </summary>
        public const string Dialogue_intro_cc_cutscene_1 = "intro_cc_cutscene_1";
        /// <summary>
        /// Flashlight keys, for building GDEFlashlightUpgradesData.
        /// </summary>
        public const string Flashlight_HotHeadsChamberstick = "HotHeadsChamberstick";
        public const string Flashlight_JackOSlashBlade = "JackOSlashBlade";
        public const string Flashlight_KingsBeacon = "KingsBeacon";
        public const string Flashlight_NecroScythe = "NecroScythe";
        public const string Flashlight_PhantomsLantern = "PhantomsLantern";
        public const string Flashlight_WormLight = "WormLight";
        /// <summary>
        /// Pickup keys for GDEPickupData; Bunber's reveal state spawns mediumSoul.
        /// </summary>
        public const string Pickup_ectoplasm = "ectoplasm";
        public const string Pickup_largeSoul = "largeSoul";
        public const string Pickup_mediumSoul = "mediumSoul";
        public const string Pickup_phantomToken = "phantomToken";
        public const string Pickup_soulHeart = "soulHeart";
        public const string Treasure_ChocolateMousse = "ChocolateMousse";
        public const string Treasure_LivingDeadCurse = "LivingDeadCurse";
        public const string Treasure_ReapersCurse = "ReapersCurse";
        public const string Treasure_ServantsCurse = "ServantsCurse";
    }
}
