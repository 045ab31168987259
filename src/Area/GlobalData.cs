namespace RPG.Area
{
    using System;

    using RPG.Area.Logic;

    /// <summary>
    /// The global data.
    /// </summary>
    public static class GlobalData
    {
        #region Static Fields

        /// <summary>
        /// The battled.
        /// </summary>
        public static string BATTLED;

        /// <summary>
        /// The battling.
        /// </summary>
        public static bool BATTLING = false;

        /// <summary>
        /// The battlevictory.
        /// </summary>
        public static bool BATTLEVICTORY = false;

        public static bool SPECIALBATTLE = false;

        public static bool ENCHEBATTLE = false;

        /// <summary>
        /// The current area.
        /// </summary>
        public static string AreaName;

        /// <summary>
        /// The xpos.
        /// </summary>
        public static int xPos = 0;

        /// <summary>
        /// The ypos.
        /// </summary>
        public static int yPos = 0;

        /// <summary>
        /// The current area.
        /// </summary>
        public static String CURRENTAREA;

        /// <summary>
        /// The performfadeout.
        /// </summary>
        public static bool PERFORMFADEOUT = false;

        /// <summary>
        /// The performrestin.
        /// </summary>
        public static bool PERFORMRESTIN = false;

        /// <summary>
        /// The performrestout.
        /// </summary>
        public static bool PERFORMRESTOUT = false;

        /// <summary>
        /// The performtpanimation.
        /// </summary>
        public static bool PERFORMTPANIMATION = false;

        /// <summary>
        /// The reperformtpanimation.
        /// </summary>
        public static bool REPERFORMTPANIMATION = false;

        /// <summary>
        /// The resting.
        /// </summary>
        public static bool RESTING = false;

        /// <summary>
        /// The resting timer.
        /// </summary>
        public static int RESTINGTIMER = 0;

        /// <summary>
        /// The tpanimtimer.
        /// </summary>
        public static int TPANIMTIMER = 0;

        public static int BATTLETYPE;
        public static int POKO = 2;
        public static int ATB = 1;
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The battle ended.
        /// </summary>
        public static void BattleEnded()
        {
            // BATTLED holds the flag name and must be set before this is called. Victory sets that
            // flag; any other outcome clears it.
            if (BATTLEVICTORY)
            {
                GameLogic.SetValue(BATTLED);
            }
            else
            {
                GameLogic.UnSetValue(BATTLED);
            }
        }

        /// <summary>
        /// The set mission finished.
        /// </summary>
        public static void SetMissionFinished()
        {
            // CURRENTMISSION of 0 means no mission is active. It is reset to 0 afterwards, so a
            // repeated call adds nothing and MISSIONSCOMPLETED rises once per mission.
            if (CURRENTMISSION != 0)
            {
                GameLogic.SetValue("MissionComplete" + CURRENTMISSION);
                MISSIONSCOMPLETED++;
                // This compares with ==, so the flag is set only on the call that brings the count
                // to exactly 15.
                if (MISSIONSCOMPLETED == 15)
                {
                    GameLogic.SetValue("Completed15Missions");
                }
                CURRENTMISSION = 0;
            }
            
        }

        /// <summary>
        /// The set mission not start.
        /// </summary>
        public static void SetMissionNotStart()
        {
            // The key is built from CURRENTMISSION before it is cleared, so these two lines must
            // stay in this order.
            GameLogic.UnSetValue("MissionStart" + CURRENTMISSION);
            CURRENTMISSION = 0;
        }

        /// <summary>
        /// The set mission start.
        /// </summary>
        public static void SetMissionStart()
        {
            // CURRENTMISSION is left as is here. If it is 3, the key is "MissionStart3".
            GameLogic.SetValue("MissionStart" + CURRENTMISSION);
        }
        #endregion

        public static bool ISDAY()
        {
            // Uses the local clock. Hours 6 through 17 count as day: 5:59 is night, 6:00 is day,
            // 18:00 is night.
            return (DateTime.Now.TimeOfDay.Hours > 5 && DateTime.Now.TimeOfDay.Hours < 18);
        }

        public static int INPUT_COUNTER = 7;
        public static float SOUNDVOLUME;

        public static int CURRENTMISSION = 0;
        public static int MISSIONSCOMPLETED = 0;
    }
}
