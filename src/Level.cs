/*
 * Holds one level's spawns, scrolling parallax layers, warps, zones and dialogues, and drives the
 * parallax layers against LevelManager's level clock. Copying and WarpToLevel rebuild those lists
 * with fresh Spawn, Parralax and Warp objects; WarpToLevel also shifts the new entries' timing by
 * the current level time. Update and Draw walk ParralaxBackground in start-time order and stop at
 * the first layer that has not started, so the list must be re-sorted with sortParralax after
 * layers are added. The pick methods hit-test layers and zones at a given time for the editor.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace DvS
{
    public class Level
    {
        public List<Spawn> Spawns;
        public List<Parralax> ParralaxBackground;
        public List<CompiledSong> Music;
        public List<Warp> Warps;
        public List<Zone> Zones;
        public List<Dialogue> Dialogues;
        /// <summary>
        /// Not unique: the constructors build it from a random number between 0 and 999, so two
        /// levels can share an ID.
        /// </summary>
        public string LevelID;
        public int Background;

        public Level()
        {
            this.Spawns = new List<Spawn>();
            this.ParralaxBackground = new List<Parralax>();
            this.Music = new List<CompiledSong>();
            this.Warps = new List<Warp>();
            this.Zones = new List<Zone>();
            this.Dialogues = new List<Dialogue>();
            this.LevelID = "Level" + Maths.random.Next(1000).ToString();
        }

        /// <summary>
        /// Deep-copies spawns, parallax layers and warps. Music, zones and dialogues start empty,
        /// Background stays at 0, and a new random LevelID is drawn.
        /// </summary>
        public Level(Level copy)
        {
            this.Spawns = new List<Spawn>();
            for (int i = 0; i != copy.Spawns.Count; i++)
            {
                Spawns.Add(new Spawn(copy.Spawns[i])); 
            }
            this.ParralaxBackground = new List<Parralax>();
            for (int i = 0; i != copy.ParralaxBackground.Count; i++)
            {
                
                ParralaxBackground.Add(new Parralax(copy.ParralaxBackground[i]));
                // Each copied layer is repositioned as of time 0 before the list is sorted.
                ParralaxBackground[ParralaxBackground.Count - 1].JumpToTime(0);
            }
            this.sortParralax();
			this.Music = new List<CompiledSong>();
            this.Warps = new List<Warp>();
            for (int i = 0; i != copy.Warps.Count; i++)
            {
                Warps.Add(new Warp(copy.Warps[i]));
            }
            this.Zones = new List<Zone>();
            this.Dialogues = new List<Dialogue>();
            this.LevelID = "Level" + Maths.random.Next(1000).ToString();
        }

        /// <summary>
        /// Replaces the spawns with copies of the appendage's spawns but appends its parallax
        /// layers to the existing ones. Each copied spawn and layer is shifted by the current level
        /// time, so timings written from zero start now: a layer starting at 500 ms, copied at
        /// level time 12000 ms, starts at 12500 ms.
        /// </summary>
        public void WarpToLevel(Level appendage, float millisecondsElapsed)
        {
            this.Spawns = new List<Spawn>();
            for (int i = 0; i != appendage.Spawns.Count; i++)
            {
                Spawns.Add(new Spawn(appendage.Spawns[i]));
                Spawns[Spawns.Count - 1].millisecondsElapsed += (float)LevelManager.levelTime.TotalMilliseconds;
            }
            for (int i = 0; i != appendage.Warps.Count; i++)
            {
            }
            for (int i = 0; i != appendage.ParralaxBackground.Count; i++)
            {
                ParralaxBackground.Add(new Parralax(appendage.ParralaxBackground[i]));
                ParralaxBackground[ParralaxBackground.Count - 1].startTime += (float)LevelManager.levelTime.TotalMilliseconds;
            }
            // The re-sort is needed because appended layers may start earlier than layers already
            // in the list.
            sortParralax();
        }

        public void sortParralax()
        {
            //sorts the list of parralax by start time, so that the earliest one comes first.
            //updating and drawing stop at the first one that has not started yet.
            ParralaxBackground.Sort();
        }

        public void Update(GameTime gameTime)
        {
            for (int i = 0; i != Spawns.Count; i++)
            {
                Spawns[i].Update(gameTime);
            }
            // Relies on start-time order: started layers are updated, and the loop breaks at the
            // first layer whose startTime is still in the future.
            for (int i = 0; i != ParralaxBackground.Count; i++)
            {
				if (ParralaxBackground[i].startTime <= LevelManager.levelTime.TotalMilliseconds)
				{
					ParralaxBackground[i].Update(gameTime);
					// Finished layers are dropped during play but kept when running from the level
					// editor. The i-- makes the next pass look at the element that slid into slot
					// i.
					if (!ParralaxBackground[i].ActiveAtTime((float)LevelManager.levelTime.TotalMilliseconds) && !LevelManager.fromLevelEditor)
					{
						ParralaxBackground.RemoveAt(i);
						i--;
					}
				}
				else
					break;
				
            }
        }

        public void Draw(GameTime gameTime)
        {
            // Assumes a batch is already begun. The batch is restarted front-to-back so layers
            // stack by Depth, then left begun in Immediate/AlphaBlend mode for whatever draws
            // after this.
            GameManager._SpriteBatch.End();
            GameManager._SpriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.NonPremultiplied);
            for (int i = 0; i != ParralaxBackground.Count; i++)
            {

                // Parralax.Draw also checks the layer's Active flag, which is set by the
                // ActiveAtTime call in Update.
                if (ParralaxBackground[i].startTime <= LevelManager.levelTime.TotalMilliseconds)
                {
                    ParralaxBackground[i].Draw(gameTime);
                }
                else
                    break;
            }
            GameManager._SpriteBatch.End();
            GameManager._SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

        }

        /// <summary>
        /// Draws every layer active at the editor's chosen time, without the start-time break or
        /// the batch restart. ActiveAtTime also sets the Active flag that Parralax.Draw checks.
        /// </summary>
        public void DrawForEditor(GameTime gameTime, float currentTime)
        {
            for (int i = 0; i != ParralaxBackground.Count; i++)
            {
                if (ParralaxBackground[i].ActiveAtTime(currentTime))
                {
                    ParralaxBackground[i].Draw(gameTime);
                }
            }
        }

        public void Sort()
        {
            Spawns.Sort();
        }

        /// <summary>
        /// Returns the index of the active layer with the greatest Depth that has a tile under the
        /// mouse at time, or -1. A layer's Depth must beat the running best, which starts at 0, so
        /// a layer of Depth 0 is never picked; temp always equals i.
        /// </summary>
        public int ParralaxPick(Vector2 mouseLocation, float time)
        {
            int what = -1;
            int temp = 0;
            float highestDepth = 0;
            for (int i = 0; i != ParralaxBackground.Count; i++)
            {
                if (ParralaxBackground[i].ActiveAtTime(time))
                {
                    if (ParralaxBackground[i].Repeat != -1)
                    {
                        // Finite layers test Repeat + 2 rectangles stacked upward from Location,
                        // Spacing apart, each sized to the unscaled sprite.
                        for (int j = 0; j <= ParralaxBackground[i].Repeat + 1; j++)
                        {
                            Vector4 rect = new Vector4(ParralaxBackground[i].Location - new Vector2(0, ParralaxBackground[i].Spacing * j), ParralaxBackground[i].AnimationFlyWeight.Dimensions.X, ParralaxBackground[i].AnimationFlyWeight.Dimensions.Y);
                            if (Maths.pointInRegion(mouseLocation, rect) && ParralaxBackground[i].Depth > highestDepth)
                            {
                                what = temp;
                                highestDepth = ParralaxBackground[i].Depth;
                            }
                        }

                    }
                    else
                    {
                        // For endless layers, the time since start, modulo the travel time of one
                        // tile pitch, is turned back into pixels and moved up one pitch. Example:
                        // height 100, Scale 1, Spacing 100 and Speed 200 give a 200 px pitch at
                        // 1000 ms; 2500 ms in leaves 500 ms, or 100 px, so posy is -100 and tiles
                        // are tested at -100, 100, 300, 500 and 700.
                        float posy = (time - ParralaxBackground[i].startTime) % ((ParralaxBackground[i].AnimationFlyWeight.Dimensions.Y * ParralaxBackground[i].Scale + ParralaxBackground[i].Spacing)
                        / ParralaxBackground[i].Speed * 1000) * ParralaxBackground[i].Speed / 1000 - ParralaxBackground[i].Spacing - ParralaxBackground[i].AnimationFlyWeight.Dimensions.Y * ParralaxBackground[i].Scale;
                        while (posy < 720)
                        {
                            Vector4 rect = new Vector4(ParralaxBackground[i].Location.X, posy, ParralaxBackground[i].AnimationFlyWeight.Dimensions.X, ParralaxBackground[i].AnimationFlyWeight.Dimensions.Y);
                            if (Maths.pointInRegion(mouseLocation, rect) && ParralaxBackground[i].Depth > highestDepth)
                            {
                                what = temp;
                                highestDepth = ParralaxBackground[i].Depth;
                            }
                            posy += ParralaxBackground[i].Spacing + ParralaxBackground[i].AnimationFlyWeight.Dimensions.Y * ParralaxBackground[i].Scale;
                        }
                    }
                    
                }
                temp++;
            }
            return what;
        }

        /// <summary>
        /// True when any active finite layer using sprite name has its sprite middle within 2 ×
        /// distance of the mouse. Endless layers never match, and temp is not used.
        /// </summary>
        public bool ParralaxRadialCheck(Vector2 mouseLocation, float time, float distance, string name)
        {
            bool what = false;
            int temp = 0;
            for (int i = 0; i != ParralaxBackground.Count; i++)
            {

                if (ParralaxBackground[i].ActiveAtTime(time) && ParralaxBackground[i].Repeat != -1)
                {
                    if (ParralaxBackground[i].AnimationFlyWeight.SpriteName == name)
                    {
                        if (Maths.distance(ParralaxBackground[i].Location + ParralaxBackground[i].AnimationFlyWeight.SpriteMiddle, mouseLocation) < distance * 2)
                        {
                            what = true;
                        }
                    }
                    
                }
                temp++;
            }
            return what;
        }

        /// <summary>
        /// Returns the first zone in list order that contains the mouse within its radius and is
        /// active at time, or -1. Unlike ParralaxPick, overlapping zones are not ranked.
        /// </summary>
        public int ZonePick(Vector2 mouseLocation, float time)
        {
            int what = -1;
            int temp = 0;
            for (int i = 0; i != Zones.Count; i++)
            {
                if (Maths.distance(mouseLocation, Zones[i].Location) < Zones[i].radius && Zones[i].ActiveAtTime(time))
                {
                    what = temp;
                    break;
                }
                temp++;
            }
            return what;
        }
    }
}
