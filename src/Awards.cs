/*
 * Computes end-of-game awards from the shared GameManager.Players list. Each subclass's GetStats
 * reads player scores or breath selections, finds a single top or bottom value, and records the
 * player holding it in Owner, AwardName and isValidAward. CheckAwards builds one instance of each
 * of six award types, runs GetStats on each through its own concrete type, and returns them all in
 * a fixed order. A tie for first place leaves an award invalid, with the null Owner and empty name
 * from the constructor, so callers need isValidAward to tell which entries were actually given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DvS
{
    /// <summary>
    /// Base result record: Owner and AwardName are meaningful only when isValidAward is true.
    /// </summary>
    public class Awards
    {

        #region class variables & Constructor(s)
        public Player Owner;
        public string AwardName;
        public bool isValidAward;
        /// <summary>
        /// Starts every award as not given, so an award whose GetStats finds no single winner is
        /// reported that way.
        /// </summary>
        public Awards()
        {
            Owner = null;
            AwardName = "";
            isValidAward = false;

            
        }

        #endregion

        /// <summary>
        /// Empty in the base. MostKills, LeastKills, FireBug and LightningAward hide it with new
        /// rather than overriding it, so their logic runs only when called through a variable of
        /// their own type; AcidAward and DarkMatterAward override it.
        /// </summary>
        public virtual void GetStats()
        {
        }

        /// <summary>
        /// Uses none of this instance's fields and creates fresh awards on each call, so results
        /// reflect GameManager.Players at that moment. Every award is added whether valid or not,
        /// in the order most kills, least kills, fire, lightning, acid, dark matter.
        /// </summary>
        public List<Awards> CheckAwards()
        {
            List<Awards> ListofAwards = new List<Awards>();

            MostKills MostKillsAwards = new MostKills();
            // Called on the MostKills-typed variable so the hiding method runs, not the empty base
            // one; the same holds for the next three calls.
            MostKillsAwards.GetStats();

            LeastKills LeastKillsAwards = new LeastKills();
            LeastKillsAwards.GetStats();

            FireBug FireBugAwards = new FireBug();
            FireBugAwards.GetStats();

            LightningAward LightningBugAwards = new LightningAward();
            LightningBugAwards.GetStats();

            AcidAward AcidBugAwards = new AcidAward();
            AcidBugAwards.GetStats();

            DarkMatterAward DarkMatterBugAwards = new DarkMatterAward();
            DarkMatterBugAwards.GetStats();


            ListofAwards.Add(MostKillsAwards);
            ListofAwards.Add(LeastKillsAwards);
            ListofAwards.Add(FireBugAwards);
            ListofAwards.Add(LightningBugAwards);
            ListofAwards.Add(AcidBugAwards);
            ListofAwards.Add(DarkMatterBugAwards);
            return ListofAwards;

        }



    }

    public class MostKills : Awards
    {
        public new void GetStats()
        {
            List<int> scoreList = new List<int>();
            // With no players both loops are skipped and the award stays invalid.
            for(int i =0; i != GameManager.Players.Count; i++)
            {
                scoreList.Add(GameManager.Players[i].Score);
            }

            // Sort then Reverse gives descending order: scores 5, 9, 3 become 9, 5, 3, so
            // scoreList[0] is the top score and scoreList[1] the runner-up.
            scoreList.Sort();
            scoreList.Reverse();

            for(int i = 0; i != GameManager.Players.Count; i++)
            {
                // A shared top score such as 9, 9, 3 voids the award on the first pass, before any
                // owner is set. With a single player this test is skipped and that player wins.
                if(GameManager.Players.Count > 1 && scoreList[0] == scoreList[1])
                {
                    isValidAward = false;
                    return;
                }

                // Assigns the player whose score equals the unique top value; with 9, 5, 3 that is
                // the player who scored 9.
                if(scoreList[0] == GameManager.Players[i].Score)
                {
                    Owner = GameManager.Players[i];
                    AwardName = "Most Kills";
                    isValidAward = true;
                }
            }
        }

    }

    public class LeastKills : Awards
    {
        public new void GetStats()
        {
            List<int> scoreList = new List<int>();
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                scoreList.Add(GameManager.Players[i].Score);
            }

            // Ascending only, so scoreList[0] is the lowest score: 5, 9, 3 become 3, 5, 9 and the
            // player with 3 wins, while 3, 3, 9 is a tie and the award is not given.
            scoreList.Sort();
            
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players.Count > 1 && scoreList[0] == scoreList[1])
                {
                    isValidAward = false;
                    return;
                }
                if (scoreList[0] == GameManager.Players[i].Score)
                {
                    Owner = GameManager.Players[i];
                    AwardName = "Least Kills";
                    isValidAward = true;
                 }
                
            }
        }

    }

    public class FireBug : Awards
    {
        public new void GetStats()
        {
            // Holds one Fire count per player; only the values matter, because the list is sorted
            // before use.
            List<int> breathList = new List<int>();

            for(int i = 0; i != GameManager.Players.Count; i++)
            {
                int fireBreathStat = 0;
                // Counts the entries in this player's SelectedBreathsStats that are Fire; for
                // example Fire, Acid, Fire gives 2.
                for (int j = 0; j != GameManager.Players[i].SelectedBreathsStats.Count; j++)
                {
                    if(GameManager.Players[i].SelectedBreathsStats[j] == BreathType.Fire)
                    {
                        fireBreathStat += 1;
                    }
                }

                // List.Insert throws ArgumentOutOfRangeException unless the player's ID is no
                // greater than the number of counts already added.
                breathList.Insert(GameManager.Players[i].ID, fireBreathStat);
            }
            // Descending, so breathList[0] is the highest Fire count and breathList[1] the next.
            breathList.Sort();
            breathList.Reverse();
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players.Count > 1 && breathList[0] == breathList[1])
                {
                    isValidAward = false;
                    // break leaves only this loop; the foreach below repeats the same tie test and
                    // also exits without setting an owner.
                    break;
                }
                int j = 0;
                while(j != GameManager.Players.Count)
                {
                    // Recounts each player's Fire entries to find whose count equals the maximum;
                    // because a tie at the top was ruled out, one player matches.
                    int fireBreathStat = 0;
                    for (int num = 0; num != GameManager.Players[j].SelectedBreathsStats.Count; num++)
                    {
                        if (GameManager.Players[j].SelectedBreathsStats[num] == BreathType.Fire)
                        {
                            fireBreathStat += 1;
                        }
                    }
                    if (breathList[0] == fireBreathStat)
                    {
                        Owner = GameManager.Players[j];
                        AwardName = "Fire Bug";
                        isValidAward = true;
                    }
                    j++;
                }
                
                
            }

            // Repeats the same tie test and owner search, iterating players with foreach.
            foreach (Player owner in GameManager.Players)
            {
                if (GameManager.Players.Count > 1 && breathList[0] == breathList[1])
                {
                    isValidAward = false;
                    break;
                }


                

                foreach (Player player in GameManager.Players)
                {
                    int fireBreathStat = 0;
                    for (int num = 0; num != player.SelectedBreathsStats.Count; num++)
                    {
                        if (player.SelectedBreathsStats[num] == BreathType.Fire)
                        {
                            fireBreathStat += 1;
                        }
                    }
                    if (breathList[0] == fireBreathStat)
                    {
                        Owner = player;
                        AwardName = "Fire Bug";
                        isValidAward = true;
                    }

                }
            }
        }
        
    }

    public class LightningAward : Awards
    {
        public new void GetStats()
        {
            // Same procedure as FireBug with BreathType.Lightning, except that a tie returns at
            // once. The winner is named Lightning Rod.
            List<int> breathList = new List<int>();

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                int LightningBreathStat = 0;
                for (int j = 0; j != GameManager.Players[i].SelectedBreathsStats.Count; j++)
                {
                    if (GameManager.Players[i].SelectedBreathsStats[j] == BreathType.Lightning)
                    {
                        LightningBreathStat += 1;
                    }
                }
                
                breathList.Insert(GameManager.Players[i].ID, LightningBreathStat);
            }
            breathList.Sort();
            breathList.Reverse();
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players.Count > 1 && breathList[0] == breathList[1])
                {
                    isValidAward = false;
                    return;
                }
                int j = 0;
                while (j != GameManager.Players.Count)
                {
                    int LightningBreathStat = 0;
                    for (int num = 0; num != GameManager.Players[j].SelectedBreathsStats.Count; num++)
                    {
                        if (GameManager.Players[j].SelectedBreathsStats[num] == BreathType.Lightning)
                        {
                            LightningBreathStat += 1;
                        }
                    }
                    if (breathList[0] == LightningBreathStat)
                    {
                        Owner = GameManager.Players[j];
                        AwardName = "Lightning Rod";
                        isValidAward = true;
                    }
                    j++;
                }
                

            }
             
        }
        
    }

    public class AcidAward : Awards
    {
        /// <summary>
        /// Overrides rather than hides, so it also runs when called through an Awards reference.
        /// Counts Acid selections and otherwise mirrors LightningAward.
        /// </summary>
        public override void GetStats()
        {
            List<int> breathList = new List<int>();

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                int AcidBreathStat = 0;
                for (int j = 0; j != GameManager.Players[i].SelectedBreathsStats.Count; j++)
                {
                    if (GameManager.Players[i].SelectedBreathsStats[j] == BreathType.Acid)
                    {
                        AcidBreathStat += 1;
                    }
                }

                breathList.Insert(GameManager.Players[i].ID, AcidBreathStat);
            }
            breathList.Sort();
            breathList.Reverse();
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players.Count > 1 && breathList[0] == breathList[1])
                {
                    isValidAward = false;
                    return;
                }
                int j = 0;
                while (j != GameManager.Players.Count)
                {
                    int AcidBreathStat = 0;
                    for (int num = 0; num != GameManager.Players[j].SelectedBreathsStats.Count; num++)
                    {
                        if (GameManager.Players[j].SelectedBreathsStats[num] == BreathType.Acid)
                        {
                            AcidBreathStat += 1;
                        }
                    }
                    if (breathList[0] == AcidBreathStat)
                    {
                        Owner = GameManager.Players[j];
                        AwardName = "The Goggles they do Nothing";
                        isValidAward = true;
                    }
                    j++;
                }
                

            }
        }
        
    }

    public class DarkMatterAward : Awards
    {
        /// <summary>
        /// Overrides the base GetStats and uses the same tie test and owner search as the other
        /// breath awards, naming the winner Black Hole.
        /// </summary>
        public override void GetStats()
        {
            List<int> breathList = new List<int>();

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                int darkmatterBreathStat = 0;
                for (int j = 0; j != GameManager.Players[i].SelectedBreathsStats.Count; j++)
                {
                }

                breathList.Insert(GameManager.Players[i].ID, darkmatterBreathStat);
            }
            breathList.Sort();
            breathList.Reverse();
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players.Count > 1 && breathList[0] == breathList[1])
                {
                    isValidAward = false;
                    return;
                }
                int j = 0;
                while (j != GameManager.Players.Count)
                {
                    int darkmatterBreathStat = 0;
                    for (int num = 0; num != GameManager.Players[j].SelectedBreathsStats.Count; num++)
                    {
                    }
                    if (breathList[0] == darkmatterBreathStat)
                    {
                        Owner = GameManager.Players[j];
                        AwardName = "Black Hole";
                        isValidAward = true;
                    }
                    j++;
                }
                

            }
        }
        
    }
    
    }
