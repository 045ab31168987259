/*
 * Keeps the game's named on/off flags in one static dictionary that area logic reads and writes
 * through GetValue, SetValue and UnSetValue. One of the load methods must run first, because each
 * one replaces the dictionary. SaveLogic writes the dictionary back in the same key-space-integer
 * line format that the loaders parse.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

namespace RPG.Area.Logic
{
    public static class GameLogic
    {
        public static Dictionary<string, bool> LogicDictionary;
        public static Random GlobalRandom = new Random();


        public static void LoadLogic()
        {
            LogicDictionary = new Dictionary<string, bool>();

            string FilePath = "Enche/Data.rpg";
            string attDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string attABS = System.IO.Path.Combine(attDir, FilePath);

            string[] lines = System.IO.File.ReadAllLines(attABS);

            foreach (string s in lines)
            {
                string[] splitStr = s.Split(' ');
                // Each line must be a key, one space, then an integer, and any nonzero integer
                // becomes true, so "HunterItem1 1" stores true. If a key is repeated in the save
                // file, Add throws.
                LogicDictionary.Add(splitStr[0], Convert.ToBoolean(Convert.ToInt32(splitStr[1])));
            }

            attABS = System.Environment.CurrentDirectory + "/DATA/GAMEDATA/DataDefault.rpg";
            lines = System.IO.File.ReadAllLines(attABS);

            foreach (string s in lines)
            {
                string[] splitStr = s.Split(' ');
                // Saved values win over defaults, because this pass only adds flags the save
                // lacks. A key present only in DataDefault.rpg still ends up defined.
                if (!LogicDictionary.ContainsKey(splitStr[0]))
                {
                    LogicDictionary.Add(splitStr[0], Convert.ToBoolean(Convert.ToInt32(splitStr[1])));
                }
            }

        }

        public static void LoadDefaultLogic()
        {
            LogicDictionary = new Dictionary<string, bool>();           
            string attABS = System.Environment.CurrentDirectory + "/DATA/GAMEDATA/DataDefault.rpg";

            string[] lines = System.IO.File.ReadAllLines(attABS);

            foreach (string s in lines)
            {
                string[] splitStr = s.Split(' ');
                LogicDictionary.Add(splitStr[0], Convert.ToBoolean(Convert.ToInt32(splitStr[1])));
            }
        }

        public static void SaveLogic()
        {
            string FilePath = "Enche/Data.rpg";
            string attDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string attABS = System.IO.Path.Combine(attDir, FilePath);

            // Truncating first and then appending each pair rebuilds the file from nothing.
            // Convert.ToInt32 turns true into 1 and false into 0, which is the form the loaders
            // read back.
            System.IO.File.WriteAllText(attABS, "");

            foreach (KeyValuePair<string, bool> keyVal in LogicDictionary)
            {
                System.IO.File.AppendAllText(attABS, keyVal.Key + " " + Convert.ToInt32(keyVal.Value) + "\r\n");
            }

        }


        public static void SetValue(string key)
        {
            // The indexer setter adds a missing key instead of throwing, unlike GetValue.
            LogicDictionary[key] = true;
        }

        public static void UnSetValue(string key)
        {
            LogicDictionary[key] = false;
        }

        public static bool GetValue(string key)
        {
            // Throws KeyNotFoundException for any key found in neither data file.
            return LogicDictionary[key];
        }
    }
}
