/*
 * Loads every music track and sound effect once into a static list of playable instances, so other
 * code can play, stop, pause and resume each sound by its position. LoadSounds must run before the
 * other methods, because it creates both lists. Each step adds the loaded SoundEffect to
 * BGMContentList and its instance to BGMList, which keeps the two lists index-aligned. The load
 * order therefore fixes every sound's id, and the constants in SoundFiles and SoundList are such
 * ids. Music entries loop and one-shot effects do not, and all of them start at half volume until
 * SetVolume changes it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using System.Linq;

namespace RPG.Sound
{
    /// <summary>
    /// This is an index into BGMList: 3 is the fourth entry loaded, the instance from Music/cursor.
    /// </summary>
    static public class SoundFiles
    {
        public const int BATTLE_MENUCONFIRM = 3;
    }

    /// <summary>
    /// Index 0 is the first entry loaded, the looping instance from Music/BattleTheme1.
    /// </summary>
    static public class SoundList
    {
        public const int BATTLESTART = 0;
    }

    static public class SoundManager
    {
        static public int CurrentBGM;
        /// <summary>
        /// These are the playable instances, indexed by sound id; there is one instance per sound,
        /// so repeated Play calls act on that instance rather than layering a second copy.
        /// </summary>
        static public List<SoundEffectInstance> BGMList;
        /// <summary>
        /// This list holds the loaded SoundEffect behind each instance at the same index; the
        /// methods in this class only read BGMList.
        /// </summary>
        static public List<SoundEffect> BGMContentList;

        public static void LoadSounds(ContentManager content)
        {
            // Both lists are created fresh here, so calling LoadSounds again rebuilds every id
            // from 0 instead of appending.
            BGMList = new List<SoundEffectInstance>();
            BGMContentList = new List<SoundEffect>();

            #region Music Cues
            // Entries 0 to 6, in load order, are BattleTheme1, BattleTheme2, Town Theme, cursor,
            // bossbattle, Heal and Cant.
            SoundEffect b = content.Load<SoundEffect>("Music/BattleTheme1");
            SoundEffectInstance bInstance = b.CreateInstance();
            bInstance.Volume = 0.5f;
            bInstance.IsLooped = true;

            BGMContentList.Add(b);
            BGMList.Add(bInstance);

            SoundEffect b1 = content.Load<SoundEffect>("Music/BattleTheme2");
            SoundEffectInstance b1Instance = b1.CreateInstance();
            b1Instance.Volume = 0.5f;
            b1Instance.IsLooped = true;

            BGMContentList.Add(b1);
            BGMList.Add(b1Instance);

            SoundEffect c = content.Load<SoundEffect>("Music/Town Theme");
            SoundEffectInstance cInstance = c.CreateInstance();
            cInstance.IsLooped = true;
            cInstance.Volume = 0.5f;

            BGMContentList.Add(c);
            BGMList.Add(cInstance);

            // The cursor sound and the effects that follow it have no loop flag, so each Play runs
            // once to its end.
            SoundEffect cursor = content.Load<SoundEffect>("Music/cursor");
            SoundEffectInstance cursorInstance = cursor.CreateInstance();
            cursorInstance.Volume = 0.5f;

            BGMContentList.Add(cursor);
            BGMList.Add(cursorInstance);

            SoundEffect d = content.Load<SoundEffect>("Music/bossbattle");
            SoundEffectInstance dInstance = d.CreateInstance();
            dInstance.Volume = 0.5f;
            dInstance.IsLooped = true;

            BGMContentList.Add(d);
            BGMList.Add(dInstance);

            SoundEffect heal = content.Load<SoundEffect>("Music/Heal");
            SoundEffectInstance healInstance = heal.CreateInstance();
            healInstance.Volume = 0.5f;

            BGMContentList.Add(heal);
            BGMList.Add(healInstance);

            SoundEffect cant = content.Load<SoundEffect>("Music/Cant");
            SoundEffectInstance cantInstance = cant.CreateInstance();
            cantInstance.Volume = 0.5f;

            BGMContentList.Add(cant);
            BGMList.Add(cantInstance);
            #endregion

            #region Sound Cues
            // The effects from Fire to Incinerate take indices 7 to 15, and forest1 follows at 16
            // as a looping track placed among the effects.
            SoundEffect fire = content.Load<SoundEffect>("SFX/Fire");
            SoundEffectInstance fireInstance = fire.CreateInstance();
            fireInstance.Volume = 0.5f;

            BGMContentList.Add(fire);
            BGMList.Add(fireInstance);

            SoundEffect scratch = content.Load<SoundEffect>("SFX/Scratch");
            SoundEffectInstance scratchInstance = scratch.CreateInstance();
            scratchInstance.Volume = 0.5f;

            BGMContentList.Add(scratch);
            BGMList.Add(scratchInstance);

            SoundEffect bubble = content.Load<SoundEffect>("SFX/Bubble");
            SoundEffectInstance bubbleInstance = bubble.CreateInstance();
            bubbleInstance.Volume = 0.5f;

            BGMContentList.Add(bubble);
            BGMList.Add(bubbleInstance);

            SoundEffect tackle = content.Load<SoundEffect>("SFX/Tackle");
            SoundEffectInstance tackleInstance = tackle.CreateInstance();
            tackleInstance.Volume = 0.5f;

            BGMContentList.Add(tackle);
            BGMList.Add(tackleInstance);

            SoundEffect iceDrop = content.Load<SoundEffect>("SFX/IceDrop");
            SoundEffectInstance iceInstance = iceDrop.CreateInstance();
            iceInstance.Volume = 0.5f;

            BGMContentList.Add(iceDrop);
            BGMList.Add(iceInstance);

            SoundEffect entangle = content.Load<SoundEffect>("SFX/Entangle");
            SoundEffectInstance entangleInstance = entangle.CreateInstance();
            entangleInstance.Volume = 0.5f;

            BGMContentList.Add(entangle);
            BGMList.Add(entangleInstance);

            SoundEffect thorns = content.Load<SoundEffect>("SFX/Thorns");
            SoundEffectInstance thornsInstance = thorns.CreateInstance();
            thornsInstance.Volume = 0.5f;

            BGMContentList.Add(thorns);
            BGMList.Add(thornsInstance);

            SoundEffect flame = content.Load<SoundEffect>("SFX/flame");
            SoundEffectInstance flameInstance = flame.CreateInstance();
            flameInstance.Volume = 0.5f;

            BGMContentList.Add(flame);
            BGMList.Add(flameInstance);

            SoundEffect incinerate = content.Load<SoundEffect>("SFX/Incinerate");
            SoundEffectInstance incinerateInstance = incinerate.CreateInstance();
            incinerateInstance.Volume = 0.5f;

            BGMContentList.Add(incinerate);
            BGMList.Add(incinerateInstance);

            SoundEffect a = content.Load<SoundEffect>("Music/forest1");
            SoundEffectInstance aInstance = a.CreateInstance();
            aInstance.Volume = 0.5f;
            aInstance.IsLooped = true;

            BGMContentList.Add(a);
            BGMList.Add(aInstance);

            // levelup, wind, bolt, shing, windslash and unshing take indices 17 to 22; later,
            // boss2 is 23, TownTheme1 and TownTheme2 are 24 and 25, and buildup is 26.
            SoundEffect levelUp = content.Load<SoundEffect>("SFX/levelup");
            SoundEffectInstance levelUpInstance = levelUp.CreateInstance();
            levelUpInstance.Volume = 0.5f;

            BGMContentList.Add(levelUp);
            BGMList.Add(levelUpInstance);

            SoundEffect wind = content.Load<SoundEffect>("SFX/wind");
            SoundEffectInstance windInstance = wind.CreateInstance();
            windInstance.Volume = 0.5f;

            BGMContentList.Add(wind);
            BGMList.Add(windInstance);

            SoundEffect bolt = content.Load<SoundEffect>("SFX/bolt");
            SoundEffectInstance boltInstance = bolt.CreateInstance();
            boltInstance.Volume = 0.5f;

            BGMContentList.Add(bolt);
            BGMList.Add(boltInstance);

            SoundEffect shing = content.Load<SoundEffect>("SFX/shing");
            SoundEffectInstance shingInstance = shing.CreateInstance();
            shingInstance.Volume = 0.5f;

            BGMContentList.Add(shing);
            BGMList.Add(shingInstance);

            SoundEffect windslash = content.Load<SoundEffect>("SFX/windslash");
            SoundEffectInstance windslashInstance = windslash.CreateInstance();
            windslashInstance.Volume = 0.5f;

            BGMContentList.Add(windslash);
            BGMList.Add(windslashInstance);

            SoundEffect unshing = content.Load<SoundEffect>("SFX/unshing");
            SoundEffectInstance unshingInstance = unshing.CreateInstance();
            unshingInstance.Volume = 0.5f;

            BGMContentList.Add(unshing);
            BGMList.Add(unshingInstance);
            #endregion

            #region Dragon Theme
            SoundEffect boss = content.Load<SoundEffect>("Music/boss2");
            SoundEffectInstance bossInstance = boss.CreateInstance();
            bossInstance.Volume = 0.5f;
            bossInstance.IsLooped = true;

            BGMContentList.Add(boss);
            BGMList.Add(bossInstance);
            #endregion

            #region New Town Theme
            SoundEffect town1 = content.Load<SoundEffect>("Music/TownTheme1");
            SoundEffectInstance town1Instance = town1.CreateInstance();
            town1Instance.IsLooped = true;
            town1Instance.Volume = 0.5f;

            BGMContentList.Add(town1);
            BGMList.Add(town1Instance);

            SoundEffect town2 = content.Load<SoundEffect>("Music/TownTheme2");
            SoundEffectInstance town2Instance = town2.CreateInstance();
            town2Instance.IsLooped = true;
            town2Instance.Volume = 0.5f;

            BGMContentList.Add(town2);
            BGMList.Add(town2Instance);
            #endregion

            #region Super Village Theme
            SoundEffect build = content.Load<SoundEffect>("Music/buildup");
            SoundEffectInstance buildInstance = build.CreateInstance();
            buildInstance.IsLooped = true;
            buildInstance.Volume = 0.5f;

            BGMContentList.Add(build);
            BGMList.Add(buildInstance);
            #endregion


            // Loads TownTheme3 through TownTheme16, 14 tracks, at indices 27 to 40; TownTheme1 and
            // TownTheme2 were loaded separately above.
            for (int i = 3; i < 17; i++)
            {
                SoundEffect t = content.Load<SoundEffect>("Music/TownTheme" + i);
                SoundEffectInstance tInstance = t.CreateInstance();
                tInstance.IsLooped = true;
                tInstance.Volume = 0.5f;

                BGMContentList.Add(t);
                BGMList.Add(tInstance);
            }

            #region New Sound Effects
            // warp1, warp2, water, wind2 and rain take indices 41 to 45; rain is the only effect
            // in this group set to loop.
            SoundEffect warp1 = content.Load<SoundEffect>("SFX/warp1");
            SoundEffectInstance warp1Instance = warp1.CreateInstance();
            warp1Instance.Volume = 0.5f;

            BGMContentList.Add(warp1);
            BGMList.Add(warp1Instance);

            SoundEffect warp2 = content.Load<SoundEffect>("SFX/warp2");
            SoundEffectInstance warp2Instance = warp2.CreateInstance();
            warp2Instance.Volume = 0.5f;

            BGMContentList.Add(warp2);
            BGMList.Add(warp2Instance);

            SoundEffect water = content.Load<SoundEffect>("SFX/water");
            SoundEffectInstance waterInstance = water.CreateInstance();
            waterInstance.Volume = 0.5f;

            BGMContentList.Add(water);
            BGMList.Add(waterInstance);

            SoundEffect wind2 = content.Load<SoundEffect>("SFX/wind2");
            SoundEffectInstance wind2Instance = wind2.CreateInstance();
            wind2Instance.Volume = 0.5f;

            BGMContentList.Add(wind2);
            BGMList.Add(wind2Instance);

            SoundEffect rain = content.Load<SoundEffect>("SFX/rain");
            SoundEffectInstance rainInstance = rain.CreateInstance();
            rainInstance.Volume = 0.5f;
            rainInstance.IsLooped = true;

            BGMContentList.Add(rain);
            BGMList.Add(rainInstance);
            #endregion


            // number picks the NewTheme file name and keeps counting across both loops, which
            // gives NewTheme1 through NewTheme8.
            int number = 1;

            // The body does not use i; its range of 46 to 50 matches the indices at which these
            // five tracks land.
            for (var i = 46; i < 51; i++)
            {
                SoundEffect t = content.Load<SoundEffect>("Music/NewTheme" + number);
                SoundEffectInstance tInstance = t.CreateInstance();
                tInstance.IsLooped = true;
                tInstance.Volume = 0.5f;

                BGMContentList.Add(t);
                BGMList.Add(tInstance);

                number++;
            }

            #region More sounds!
            // blip, buy and pause take indices 51 to 53.
            SoundEffect blip = content.Load<SoundEffect>("SFX/blip");
            SoundEffectInstance blipInstance = blip.CreateInstance();
            blipInstance.Volume = 0.5f;

            BGMContentList.Add(blip);
            BGMList.Add(blipInstance);

            SoundEffect buy = content.Load<SoundEffect>("SFX/buy");
            SoundEffectInstance buyInstance = buy.CreateInstance();
            buyInstance.Volume = 0.5f;

            BGMContentList.Add(buy);
            BGMList.Add(buyInstance);

            SoundEffect pause = content.Load<SoundEffect>("SFX/pause");
            SoundEffectInstance pauseInstance = pause.CreateInstance();
            pauseInstance.Volume = 0.5f;

            BGMContentList.Add(pause);
            BGMList.Add(pauseInstance);
            #endregion

            // Again i matches the landing indices, here 54 to 56, for NewTheme6 through NewTheme8.
            for (var i = 54; i < 57; i++)
            {
                SoundEffect t = content.Load<SoundEffect>("Music/NewTheme" + number);
                SoundEffectInstance tInstance = t.CreateInstance();
                tInstance.IsLooped = true;
                tInstance.Volume = 0.5f;

                BGMContentList.Add(t);
                BGMList.Add(tInstance);

                number++;
            }

            // This is the last entry, index 57, which makes 58 entries in all.
            SoundEffect LBlade = content.Load<SoundEffect>("SFX/LBlade");
            SoundEffectInstance LBladeInstance = LBlade.CreateInstance();
            LBladeInstance.Volume = 0.5f;

            BGMContentList.Add(LBlade);
            BGMList.Add(LBladeInstance);
        }

        /// <summary>
        /// ElementAt on a List reads the index directly, so an id outside 0 to 57 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void PlaySound(int index)
        {
            BGMList.ElementAt(index).Play();
        }

        /// <summary>
        /// Stop acts on the same single instance that PlaySound started, so it halts whatever play
        /// of that id is running.
        /// </summary>
        public static void StopSound(int index)
        {
            BGMList.ElementAt(index).Stop();
        }

        public static void PauseSound(int index)
        {
            BGMList.ElementAt(index).Pause();
        }

        /// <summary>
        /// Resume continues an instance from the point where PauseSound left it.
        /// </summary>
        public static void ResumeSound(int index)
        {
            BGMList.ElementAt(index).Resume();
        }

        /// <summary>
        /// Applies one level to every entry, music and effects alike, and replaces the 0.5 set at
        /// load; ToList makes the loop run over a copy of the list.
        /// </summary>
        public static void SetVolume(float value)
        {
            foreach (SoundEffectInstance s in BGMList.ToList())
            {
                s.Volume = value;
            }
        }
    }
}
