/*
 * Identifies one game sound. AudioManager.Trigger wraps the trigger type in this struct, uses it
 * to choose rumble strength, and posts the enum member's name as the Wwise event. The explicit
 * numbers group the types by area: menu 1000s, cards 5000s, sigils 6000s, enemies 8000s, turn and
 * player 9000s, interaction and map 10000s.
 */
using System;

namespace RenreDor.Audio {
    /// <summary>
    /// Serializable so that components and assets can hold a trigger type chosen in the inspector.
    /// </summary>
    [Serializable]
    public struct AudioTrigger {
        public TriggerType type;

        public AudioTrigger(TriggerType type) {
            this.type = type;
        }

        /// <summary>
        /// Uses the name, not the number. Renaming a member changes the posted event, while
        /// renumbering leaves the event name unchanged.
        /// </summary>
        public string GetWwiseKey() => type.ToString();

        /// <summary>
        /// Unity stores enum fields by their number, so changing a value here changes which sound
        /// any serialized AudioTrigger plays.
        /// </summary>
        public enum TriggerType {
            TestEvent = 0,

            App_Loaded = 1,

            Menu_Start = 1000,
            Menu_Stop = 1001,

            Ambience_Start = 1100,
            Ambience_Stop = 1101,

            Combat_GameOver = 1201,
            Combat_Victory = 1202,

            Boss_Victory = 1301,
            Boss_GameOver = 1302,

            Boss_Pause = 1310,
            Boss_Resume = 1311,

            Area_Enter = 4000,

            Card_Drawn = 5001,
            Card_Discard = 5002,
            Card_Exhausted = 5003,
            Card_Hover = 5004,
            Card_Select = 5005,
            Card_SelectWhileHeld = 5006,

            Card_Upgrade = 5010,

            Card_Created = 5020,

            Card_Place_AnyCard = 5100,

            Card_Place_Offensive_Normal = 5101,
            Card_Place_Defensive_Normal = 5102,
            Card_Place_Defensive_Powerful = 5103,
            Card_Place_Offensive_Powerful = 5104,

            Card_Place_Glass_Normal = 5200,
            Card_Place_Burn_Normal = 5201,
            Card_Place_Burn_Powerful = 5202,

            Card_Place_Glass_Powerful = 5203,

            Card_Place_AdBonus = 5204,
            Card_Place_AdBonus_Powerful = 5205,

            Enemy_PlaceSigil = 5250,

            Card_Pile_Shuffle = 5300,

            Sigil_Rotate = 6000,
            Sigil_Move = 6001,
            Sigil_Select = 6002,
            Sigil_Expires = 6003,
            Sigil_Hover = 6004,
            Sigil_RuneActivated = 6005,
            Sigil_Remove = 6007,

            /// <summary>
            /// Posted by AudioManager when a sigil-expire burst restarts after a gap, before the
            /// count returns to 1.
            /// </summary>
            Sigil_Expires_ResetSequence = 6050,

            AstralGem_Acquired = 6500,

            Astral_Appearance = 7000,
            Astral_Disappearance = 7001,

            Map_TeleportNextArea = 7010,

            Enemy_Death = 8000,
            Enemy_ReceiveStatus_Pos = 8001,
            Enemy_TakeDamage = 8002,
            Enemy_Turn = 8003,
            Enemy_ReceiveStatus_Neg = 8004,
            Enemy_Appear = 8005,
            Enemy_BlockApplied = 8006,
            Enemy_NonAttackActivated = 8007,
            Enemy_Impervious = 8008,

            Special_Boss_Scream = 8100,
            Special_Get_Card = 8102,
            Special_Give_Soul = 8103,
            Special_Get_Artefact = 8104,
            Special_Break_Chain1 = 8201,
            Special_Break_Chain2 = 8202,
            Special_Break_Chain3 = 8203,

            Victory_FinalBossDestroy = 8500,
            Victory_Final = 8501,

            Turn_Start = 9000,
            Turn_End = 9001,

            Player_TakeDamage = 9002,
            Player_Destroyed = 9003,
            Player_BlockDamage = 9004,

            Interaction_Select_Small = 10000,
            Interaction_InvalidSelect = 10001,
            Interaction_Hover = 10002,
            Map_Open = 10003,
            Map_Close = 10004,
            Map_HighlightNode = 10005,
            Interaction_Select_Big = 10006,
            Map_EncounterTransition = 10007,

            Map_HoverNode = 10008,

            DeckBrowser_Open = 11000,
            DeckBrowser_Close = 11001,

            Reward_OpenCardPack = 12000,
            Reward_OpenCardPack_CardPopout = 12001,

            Interaction_StartRun = 13000,
        }
    }
}
