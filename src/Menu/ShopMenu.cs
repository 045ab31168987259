/*
 * Runs a two-page shop screen where the player buys or sells entries from an item list and an
 * ability list, depending on a "BUY" or "SELL" mode string. The constructor takes both lists and
 * lays out one highlight sprite per entry through SetBagSizes. Update runs once per frame: it
 * debounces input, applies a purchase or sale to the player's money and bags, moves the cursor,
 * then clamps the page and cursor and refreshes the highlight. Draw renders the page chosen by
 * currentBag, using the same enumeration order as Update so that an index names the same entry on
 * screen and in logic. GetPrice, GetDescription and GetMoveDesc turn entry names into prices and
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Input;
using RPG.Sound;
using RPG.Area;
using RPG.Player;
using RPG.EquipItems;
using RPG.Abilities;

namespace RPG.Menu
{
    class ShopMenu
    {
       /// <summary>
       /// Entries for page 0, indexed by position with ElementAt in both Update and Draw; the int
       /// value is drawn as a count ("3x") only in SELL mode.
       /// </summary>
       public Dictionary<string, int> BAG;
       /// <summary>
       /// Ability names for page 1, handled the same way as BAG and converted to Ability objects
       /// through Ability.getMoveFromString when bought, sold or described.
       /// </summary>
       public Dictionary<string, int> MOVEBAG;        
       private int Money;
       /// <summary>
       /// Cursor index within the current page. It becomes -1 when that page is empty, because the
       /// upper clamp sets it to Count - 1.
       /// </summary>
       int Selection = 0;
       /// <summary>
       /// Frame counter used to debounce input. Update only reads buttons once it exceeds
       /// GlobalData.INPUT_COUNTER, and every accepted press sets it back to 0.
       /// </summary>
       int input = -5;
       const int SELECT = 3;
       public SpriteFont font { get; set; }
       private CPlayer PLAYER;
       public Sprite Background { get; set; }
       public Sprite[] SelectionSprites { get; set; }
       public Sprite[] MoveSelectionSprites { get; set; }
       public int SelectedItem { get; set; }
       public Sprite LeftArrow { get; set; }
       public Sprite RightArrow { get; set; }
       public Sprite ScrollCutOff;
       private string ShopType;
       /// <summary>
       /// Which page is shown: 0 for items, 1 for abilities. Update wraps it so that LB and RB
       /// cycle between the two.
       /// </summary>
       int currentBag = 0;
       public int ItemCount { get; set; }
       public int MoveCount { get; set; }
       /// <summary>
       /// Type is compared exactly with "BUY" and "SELL". Any other string makes OK do nothing,
       /// while prices and labels fall through to their non-SELL (buying) branches.
       /// </summary>
       public ShopMenu(ContentManager theContentManager,CPlayer player,Dictionary<string, int> Items,Dictionary<string, int> Abilities,string Type)
       {
           Background=new Sprite(new Vector2(0,0),1.0f,"Menu/UnitMenuBG",theContentManager);
           ScrollCutOff = new Sprite(new Vector2(0, 0), 1.0f, "Menu/ScrollCutOff", theContentManager);
           font = theContentManager.Load<SpriteFont>("NPCText");
           Money = player.Money;
           BAG=Items;
           MOVEBAG=Abilities;
           PLAYER = player;
           LeftArrow = new Sprite(new Vector2(50, 630), 1.0f, "Menu/arrow1", theContentManager);
           RightArrow = new Sprite(new Vector2(750, 630), 1.0f, "Menu/arrow", theContentManager);
           ShopType = Type;
           // Must run before the first Update or Draw, because both index SelectionSprites and
           // MoveSelectionSprites and rely on ItemCount and MoveCount.
           SetBagSizes(theContentManager);
           input = 0;
       }
       
       /// <summary>
       /// Recounts both lists and rebuilds their highlight sprites from scratch, which also clears
       /// any highlight. It is called again after each sale, so the grid follows whatever the
       /// dictionaries hold at that moment.
       /// </summary>
       private void SetBagSizes(ContentManager theContentManager)
       {
           ItemCount=BAG.Count<KeyValuePair<string,int>>();
           MoveCount=MOVEBAG.Count<KeyValuePair<string,int>>();
           SelectionSprites=new Sprite[ItemCount];
           MoveSelectionSprites=new Sprite[MoveCount];
           // Slots stack 60 units apart in columns of eight, and each column is 215 units to the
           // right of the last. For example, i = 8 lands at x 225, y -290, and i = 16 at x 440.
           int y=-290;
           int x=10;

           for(int i=0;i<ItemCount;i++)
           {
               SelectionSprites[i]=new Sprite(new Vector2(x,y),0.75f,"Menu/SelectionItem1",theContentManager);
               y+=60;
               // After index 23 there is no further wrap, so entries from index 32 on keep
               // stacking below the fourth column.
               if(i==7 || i==15 || i==23)
               {
                   y=-290;
                   x+=215;
               }
           }
           x = 10;
           y = -290;
           for (int i = 0; i < MoveCount; i++)
           {
               MoveSelectionSprites[i] = new Sprite(new Vector2(x, y), 0.75f, "Menu/SelectionItem1", theContentManager);
               y += 60;
               if (i == 7 || i == 15 || i == 23)
               {
                   y = -290;
                   x += 215;
               }
           }
       }
       /// <summary>
       /// SHOP MENU UPDATE, RETURNS FALSE IF USER WISHES TO REMAIN IN SHOP
       /// </summary>
       public bool Update(ContentManager theContentManager)
       {
           // Counts up every frame, including frames where no button is pressed, so a held button
           // repeats only after the counter passes the threshold again.
           input++;

           if (input > GlobalData.INPUT_COUNTER)
           {
               if (UserInput.OK())
               {
                   if (currentBag == 0)
                   {
                       if (ItemCount > 0)
                       {
                           // Selection maps straight onto BAG.ElementAt, which matches the drawn
                           // slot because Draw walks BAG with foreach in the same order.
                           SelectedItem = Selection;
                           if (ShopType == "BUY")
                           {
                               // GetPrice is called separately for the check and for the
                               // deduction, but both calls use the same key and ShopType, so the
                               // two values are equal.
                               if (GetPrice(BAG.ElementAt(SelectedItem).Key) <= PLAYER.Money)
                               {
                                   PLAYER.Money -= GetPrice(BAG.ElementAt(SelectedItem).Key);
                                   // A name that getSealFromString recognises goes to the seal
                                   // store through AddSeal; anything else goes to the regular bag
                                   // through AddItemToBag.
                                   EquipItemBase temp = EquipItemBase.getSealFromString(BAG.ElementAt(SelectedItem).Key);
                                   if(temp==null)
                                   PLAYER.AddItemToBag(BAG.ElementAt(SelectedItem).Key, 0);
                                   else
                                   {
                                       PLAYER.AddSeal(BAG.ElementAt(SelectedItem).Key, 1);
                                   }
                                   SoundManager.PlaySound(5);
                               }
                               else
                               {
                                   SoundManager.PlaySound(6);
                               }
                           }
                           if (ShopType == "SELL")
                           {
                               // Selling adds the SELL-branch price of GetPrice before removing
                               // the entry, and there is no refusal path, unlike buying.
                               PLAYER.Money += GetPrice(BAG.ElementAt(SelectedItem).Key);
                               PLAYER.RemoveItemFromBag(BAG.ElementAt(SelectedItem).Key, 0);
                               // Rebuilding here shrinks the sprite arrays if the sold entry left
                               // BAG. The bounds block at the end of this same Update then clamps
                               // Selection and sets the highlight before Draw can index past the
                               // end.
                               SetBagSizes(theContentManager);
                               SoundManager.PlaySound(5);
                           }
                       }
                   }
                   if (currentBag == 1)
                   {
                       if (MoveCount > 0)
                       {
                           SelectedItem = Selection;
                           if (ShopType == "BUY")
                           {
                               SelectedItem = Selection;
                               if (GetPrice(MOVEBAG.ElementAt(SelectedItem).Key) <= PLAYER.Money)
                               {
                                   // A purchase is refused with the failure sound when the
                                   // player's move bag already holds 30 distinct keys, even if the
                                   // player can afford the ability.
                                   if (PLAYER.GetMoveBag().Count<KeyValuePair<string,int>>()<30)
                                   {
                                        PLAYER.Money -= GetPrice(MOVEBAG.ElementAt(SelectedItem).Key);
                                        PLAYER.AddMoveToBag(Ability.getMoveFromString(MOVEBAG.ElementAt(SelectedItem).Key), 1);
                                        SoundManager.PlaySound(5);
                                   }
                                   else
                                   {
                                       SoundManager.PlaySound(6);     
                                   }
                               }
                               else
                               {
                                   SoundManager.PlaySound(6);
                               }

                           }
                           if (ShopType == "SELL")
                           {
                               PLAYER.Money += GetPrice(MOVEBAG.ElementAt(SelectedItem).Key);
                               PLAYER.RemoveMoveToBag(Ability.getMoveFromString(MOVEBAG.ElementAt(SelectedItem).Key));
                               SetBagSizes(theContentManager);
                               SoundManager.PlaySound(5);
                           }
                       }
                   }
                   // Only reached when OK was pressed; the later checks still run in the same
                   // frame, so several buttons can act together.
                   input = 0;
               }
               // The only path that returns true; per the summary, true means the caller should
               // leave the shop.
               if (UserInput.BACK())
               {
                   SoundManager.PlaySound(3);
                   return true;
               }
               if (UserInput.UP())
               {
                   input=0;
                   Selection--;
                   SoundManager.PlaySound(3);
               }
               if (UserInput.DOWN())
               {
                   input = 0;
                   Selection++;
                   SoundManager.PlaySound(3);
               }
               if (UserInput.LB())
               {
                   currentBag--;
                   input = 0;
                   SoundManager.PlaySound(3);
                   Selection = 0;
               }
               if (UserInput.RB())
               {
                   currentBag++;
                   input = 0;
                   SoundManager.PlaySound(3);
                   Selection = 0;
               }
               // Moves one column left or right, since each column holds eight entries (see
               // SetBagSizes). Overshooting is corrected by the clamp below.
               if(UserInput.LEFT())
               {
                   input=0;
                   SoundManager.PlaySound(3);
                   Selection -= 8;
               }
               if(UserInput.RIGHT())
               {
                   input=0;
                   SoundManager.PlaySound(3);
                   Selection += 8;
               }
           }
           //CHECK BOUNDS
           if (currentBag < 0)
           {
               // Wraps the page index, so pressing LB on page 0 shows page 1, and pressing RB on
               // page 1 shows page 0.
               currentBag = 1;
           }
           if (currentBag > 1)
           {
               currentBag = 0;
           }

           //CHECK BOUNDS ITEM BAG
           if (currentBag == 0)
           {
               if (Selection < 0)
               {
                   Selection = 0;

               }
               // With ItemCount 0 this leaves Selection at -1, which is why the highlight below
               // and every later index use are guarded by ItemCount > 0.
               if (Selection >= ItemCount)
               {
                   Selection = ItemCount - 1;
               }
                // Clears every slot's highlight file before marking only the current one, so a
                // previous cursor position doesn't stay lit.
                for (int i = 0; i < ItemCount; i++)
                {
                    SelectionSprites[i].File = "Menu/SelectionItem1";
                }
                if (ItemCount > 0)
                {
                    SelectionSprites[Selection].File = "Menu/SelectionItemSelected1";
                }
           }
           if (currentBag == 1)
           {
               if (Selection < 0)
               {
                   Selection = 0;
               }
               if (Selection >= MoveCount)
               {
                   Selection = MoveCount - 1;
               }
               for (int i = 0; i < MoveCount; i++)
               {
                   MoveSelectionSprites[i].File = "Menu/SelectionItem1";
               }
               if (MoveCount > 0)
               {
                   MoveSelectionSprites[Selection].File = "Menu/SelectionItemSelected1";
               }
           }
           // Returns false on every path other than BACK, including frames skipped by the
           // debounce.
           return false;
       }

       /// <summary>
       /// Restarts the debounce and the cursor but keeps currentBag, so re-entering the shop shows
       /// the last page viewed.
       /// </summary>
       public void Reset()
       {
           input = 0;           
           Selection = 0;
       }

       /// <summary>
       /// Draws the background, then only the page chosen by currentBag, then the arrows, gold
       /// total, LB and RB labels, and, in BUY mode, how many of the selected entry the player
       /// already owns.
       /// </summary>
       public void Draw(SpriteBatch SB)
       {
           Background.Draw(SB);
           //ITEM BAG DRAW
           if (currentBag == 0)
           {
               float iy=0;
               float x=20;
               try
               {
                   // Text is placed 410 units below the first slot's Y. The catch covers an empty
                   // array, where index 0 throws; nothing is drawn from iy in that case, because
                   // the count check follows.
                   iy = SelectionSprites[0].Position.Y + 410;
               }
               catch
               {
                   iy = 0;
               }
               if (ItemCount > 0)
               {
                   for (int i = 0; i < ItemCount; i++)
                   {
                       SelectionSprites[i].Draw(SB);
                   }
                   int Tnum = 0;

                   // Loop over the dictionary.
                   foreach (KeyValuePair<string, int> pair in BAG)
                   {
                       if (ShopType == "SELL")
                       {
                           // In SELL mode the dictionary value is drawn as a count, with the name
                           // shifted 40 units right to make room for it.
                           SB.DrawString(font,pair.Value.ToString()+"x", new Vector2(x, iy), Color.White, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.5f);
                           SB.DrawString(font,pair.Key,new Vector2(x + 40, iy), Color.White, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.5f);
                       }
                       else
                       {
                           SB.DrawString(font,pair.Key,new Vector2(x, iy), Color.White, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.5f);
                       }
                       iy += 60;
                       // Repeats the column breaks from SetBagSizes (after indices 7, 15 and 23),
                       // so each label lines up with its highlight sprite.
                       if (Tnum == 7 || Tnum==15 || Tnum==23)
                       {
                           iy = SelectionSprites[0].Position.Y + 410;
                           x += 215;
                       }
                       Tnum++;
                   }
                   ScrollCutOff.Draw(SB);
                   // The description is measured so that half its size can be used as the origin,
                   // which centres the text block on (400, 650) at scale 0.9.
                   Vector2 sINF = font.MeasureString(GetDescription(BAG.ElementAt(Selection).Key));
                   SB.DrawString(font,GetDescription(BAG.ElementAt(Selection).Key),new Vector2(400, 650), Color.White, 0, sINF/2, 0.9f, SpriteEffects.None, 0.5f);
                   SB.DrawString(font,"ITEMS",new Vector2(40,50),Color.White);
               }
           }
           if (currentBag == 1)
           {
               float x = 20;
               float iy = 0;
               try
               {
                   iy = MoveSelectionSprites[0].Position.Y + 410;
               }
               catch
               {
                   iy = 0;
               }
               if (MoveCount > 0)
               {
                   for (int i = 0; i < MoveCount; i++)
                   {
                       MoveSelectionSprites[i].Draw(SB);
                   }
                   int Tnum = 0;

                   // Loop over the dictionary.
                   foreach (KeyValuePair<string, int> pair in MOVEBAG)
                   {
                       if (ShopType == "SELL")
                       {
                           SB.DrawString(font,pair.Value.ToString()+"x", new Vector2(x, iy), Color.White, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.5f);
                           // The ability name sits 25 units after the count rather than 40 as on
                           // the item page. Its colour comes from GetColour.
                           SB.DrawString(font,pair.Key,new Vector2(x + 25, iy), GetColour(Ability.getMoveFromString(pair.Key)), 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.5f);
                       }
                       else
                       {
                           SB.DrawString(font,pair.Key,new Vector2(x, iy), GetColour(Ability.getMoveFromString(pair.Key)), 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.5f);
                       }
                       iy += 60;
                       if (Tnum == 7 || Tnum==15 || Tnum==23)
                       {
                           iy = MoveSelectionSprites[0].Position.Y + 410;
                           x += 215;
                       }
                       Tnum++;
                   }
                   ScrollCutOff.Draw(SB);
                   // Ability details are drawn left-aligned at (200, 590) rather than centred like
                   // item descriptions.
                   SB.DrawString(font, GetMoveDesc(Ability.getMoveFromString(MOVEBAG.ElementAt(Selection).Key)), new Vector2(200, 590), Color.White);
                   SB.DrawString(font, "ABILITY LIST", new Vector2(40, 50), Color.White);
               }
           }
           LeftArrow.Draw(SB);
           RightArrow.Draw(SB);
           // Reads PLAYER.Money directly, so a purchase or sale shows on the next Draw.
           SB.DrawString(font,"GOLD: "+PLAYER.Money,new Vector2(550,30),Color.White);
           SB.DrawString(font,"LB",new Vector2(50,660),Color.White);
           SB.DrawString(font,"RB",new Vector2(750,660),Color.White);

           if (ShopType == "BUY")
           {
               int ThisMany=0;
               // The catch covers Selection being -1 or past the end on an empty page, leaving the
               // count at 0.
               try
               {
                if (currentBag == 0)
                {
                    // Items are looked up first in the player's regular bag and then in the seal
                    // bag, mirroring where a purchase in Update puts them.
                    if (PLAYER.GetBag().ContainsKey(BAG.ElementAt(Selection).Key))
                    {
                        ThisMany = PLAYER.GetBag()[BAG.ElementAt(Selection).Key];
                    }
                    else
                    {
                        if (PLAYER.GetSealBag().ContainsKey(BAG.ElementAt(Selection).Key))
                        {
                            ThisMany = PLAYER.GetSealBag()[BAG.ElementAt(Selection).Key];
                        }
                    }
                }
                else
                {
                    if (PLAYER.GetMoveBag().ContainsKey(MOVEBAG.ElementAt(Selection).Key))
                    {
                        ThisMany = PLAYER.GetMoveBag()[MOVEBAG.ElementAt(Selection).Key];
                    }
                }
               }
               catch
               {
               }
               // The owned count is drawn in BUY mode even when the page is empty, where it shows
               // 0.
               SB.DrawString(font,"IN BAG:"+ThisMany,new Vector2(675,550),Color.White);
           }
       }
       /// <summary>
       /// Builds an item's text: a per-name description followed by a price line labelled COST, or
       /// SELL PRICE in SELL mode. Lines are separated with \r\n.
       /// </summary>
       private string GetDescription(string item)
       {
           string AppendString = "COST";
           if (ShopType == "SELL")
           {
               AppendString = "SELL PRICE";
           }
           if (item == "REVIVE") { return "REVIVE A UNIT\r\n"+AppendString+": "+GetPrice(item); }
           if (item == "REVIVE+") { return "REVIVE A UNIT\r\nFULLY\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "SALVE") { return "RESTORE 25 HP TO\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "MEGASALVE") { return "RESTORE 50 HP TO\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "GIGASALVE") { return "RESTORE 100 HP TO\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "POTION") { return "RESTORE 25 MP TO\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "MEGPOTION") { return "RESTORE 50 MP TO\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "GIGPOTION") { return "RESTORE 100 MP TO\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "FULL HEAL") { return "FULLY RESTORE \r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "HP+") { return "INCREASE MAX HP OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "MP+") { return "INCREASE MAX MP OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "ATTACK+") { return "INCREASE ATTACK OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "DEFENCE+") { return "INCREASE DEFENCE OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "MAGICATT+") { return "INCREASE MAGIC ATTACK OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "MAGICDEF+") { return "INCREASE MAGIC DEFENCE OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "SPEED+") { return "INCREASE SPEED OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           if (item == "LEVEL+") { return "INCREASE LEVEL OF\r\nA SINGLE UNIT\r\n" + AppendString + ": " + GetPrice(item); }
           // ROBES and MAP return a description with no price line.
           if (item == "ROBES") { return "TRAINING ROBES"; }
           if (item == "MAP") { return "MAP OF THE REGION"; }
           // Names that aren't listed above but are recognised as seals use the seal's Effect text
           // plus the price line.
           EquipItemBase thisSeal= EquipItemBase.getSealFromString(item);
           if(thisSeal!=null)
           {
               return thisSeal.Effect+"\r\n"+AppendString+": "+GetPrice(item);
           }
           // Any other name returns an empty string, so the description area is left blank.
           return "";
       }
       /// <summary>
       /// Returns the price for a name in the current mode. Selling pays less than buying, for
       /// example REVIVE at 125 against 500, and FIREBLADE at 1000 against 5000.
       /// </summary>
       private int GetPrice(string item)
       {
           if (ShopType == "SELL")
           {
               if (item == "REVIVE") { return 125; }
               if (item == "REVIVE+") { return 250; }
               if (item == "SALVE") { return 50; }
               if (item == "MEGASALVE") { return 125; }
               if (item == "GIGASALVE") { return 250; }
               if (item == "POTION") { return 50; }
               if (item == "MEGPOTION") { return 125; }
               if (item == "GIGPOTION") { return 250; }
               if (item == "FULL HEAL") { return 500; }
               if (item == "HP+") { return 2500; }
               if (item == "MP+") { return 2500; }
               if (item == "ATTACK+") { return 2500; }
               if (item == "DEFENCE+") { return 2500; }
               if (item == "MAGICATT+") { return 2500; }
               if (item == "MAGICDEF+") { return 2500; }
               if (item == "SPEED+") { return 2500; }
               if (item == "LEVEL+") { return 4500; }
               // Abilities are priced in four tiers by name, with the same grouping in both
               // branches.
               if (item == "FIRELASH" || item == "ICE DROP" || item=="ENTANGLE" || item=="FISSURE" || item=="WHIRLWIND" || item=="BOLT" || item=="TACKLE" || item=="SLASH" || item=="SCRATCH" || item=="NEEDLE") { return 300; }
               if (item == "ROAR" || item == "RESTORE" || item == "INTIMIDATE" || item == "GLARE" || item == "BRACE" || item == "AGILITY" || item == "SUBDUE" || item == "MEDITATE" || item=="DISPEL") { return 250; }
               if (item == "FIRECLEAVE" || item == "BUBBLE" || item == "THORNS" || item == "BOMBARD" || item == "TORNADO" || item == "LIGHTNING" || item == "HEX" || item=="REGEN") { return 500; }
               if (item == "FIREBLADE" || item == "WATERSTRIKE" || item == "STALAGMITE" || item == "NIGHTBLADE" || item == "LIGHTBLADE" || item=="MEGA HEX") { return 1000; }

               // In SELL mode any unlisted name, seals included, is worth 2000.
               return 2000;
           }
           else
           {
               if (item == "REVIVE") { return 500; }
               if (item == "REVIVE+") { return 1000; }
               if (item == "SALVE") { return 250; }
               if (item == "MEGASALVE") { return 500; }
               if (item == "GIGASALVE") { return 1000; }
               if (item == "POTION") { return 250; }
               if (item == "MEGPOTION") { return 500; }
               if (item == "GIGPOTION") { return 1000; }
               if (item == "FULL HEAL") { return 2000; }
               if (item == "HP+") { return 10000; }
               if (item == "MP+") { return 10000; }
               if (item == "ATTACK+") { return 10000; }
               if (item == "DEFENCE+") { return 10000; }
               if (item == "MAGICATT+") { return 10000; }
               if (item == "MAGICDEF+") { return 10000; }
               if (item == "SPEED+") { return 10000; }
               if (item == "LEVEL+") { return 20000; }
               if (item == "FIRELASH" || item == "ICE DROP" || item == "ENTANGLE" || item == "FISSURE" || item == "WHIRLWIND" || item == "BOLT" || item == "TACKLE" || item == "SLASH" || item == "SCRATCH" || item=="NEEDLE") { return 1000; }
               if (item == "ROAR" || item == "RESTORE" || item == "INTIMIDATE" || item == "GLARE" || item == "BRACE" || item == "AGILITY" || item == "SUBDUE" || item == "MEDITATE" || item == "DISPEL") { return 750; }
               if (item == "FIRECLEAVE" || item == "BUBBLE" || item == "THORNS" || item == "BOMBARD" || item == "TORNADO" || item == "LIGHTNING" || item == "HEX" || item == "REGEN") { return 2000; }
               if (item == "FIREBLADE" || item == "WATERSTRIKE" || item == "STALAGMITE" || item == "NIGHTBLADE" || item == "LIGHTBLADE" || item == "MEGA HEX") { return 5000; }
               
               // In BUY mode seals have their own tiers: the first six names cost 10000, the next
               // five cost 30000, and any other seal costs 20000.
               EquipItemBase temp = EquipItemBase.getSealFromString(item);
               if (temp != null)
               {
                    if (item == "KNIGHTSEAL" || item == "MAGESEAL" || item == "RANGERSEAL" || item == "MAGICSEAL" || item == "ATTACKSEAL" || item == "DEFENCESEAL") { return 10000; }
                    if (item == "SPEEDSEAL" || item == "POWERSEAL" || item == "MAGUSSEAL" || item == "DEFENDERSEAL" || item == "CRITICALSEAL") { return 30000;}
                    return 20000;
               }
           }
           // Reached only in BUY mode, for a name that is neither listed above nor a seal.
           return 10000;
       }
       /// <summary>
       /// Formats ability details. Status abilities show mana cost, STATUSDESC and price, while all
       /// other abilities show damage, mana cost, element, type and price. The price label follows
       /// the shop mode.
       /// </summary>
       private string GetMoveDesc(Ability move)
       {
           string element="";
           string movetype = "";
           if (move.element == Ability.ELEMENT.FIRE) { element = "FIRE"; }
           if (move.element == Ability.ELEMENT.NATURE) { element = "NATURE"; }
           if (move.element == Ability.ELEMENT.WATER) { element = "WATER"; }
           if (move.element == Ability.ELEMENT.NORMAL) { element = "NORMAL"; }
           if (move.movetype == Ability.MOVETYPE.PHYSICAL) { movetype = "PHYSICAL"; }
           if (move.movetype == Ability.MOVETYPE.MAGICAL) { movetype = "MAGICAL"; }
           // Returns before the element and type strings are used, so status abilities never show
           // them.
           if (move.movetype == Ability.MOVETYPE.STATUS)
           {
               if (ShopType == "SELL")
               {
                   return "MP: " + move.ManaCost + "\r\nEFFECT: " + move.STATUSDESC+"\r\nSELL PRICE: "+GetPrice(move.AbilityName);
               }
               else
               {
                   return "MP: " + move.ManaCost + "\r\nEFFECT: " + move.STATUSDESC + "\r\nCOST: " + GetPrice(move.AbilityName);
               }
           }
           if (ShopType == "SELL")
           {
               return "DAMAGE:" + move.MoveDamage + " MP:" + move.ManaCost + "\r\nELEMENT:" + element + " TYPE:" + movetype+"\r\nSELL PRICE: " + GetPrice(move.AbilityName);
           }
           else
           {
               return "DAMAGE:" + move.MoveDamage + " MP:" + move.ManaCost + "\r\nELEMENT:" + element + " TYPE:" + movetype+"\r\nCOST: "+GetPrice(move.AbilityName);
           }
       }
       /// <summary>
       /// Maps an ability's element to a label colour. Every branch currently returns white.
       /// </summary>
       private Color GetColour(Ability move)
       {
           if (move.element == Ability.ELEMENT.FIRE) { return Color.White; }
           if (move.element == Ability.ELEMENT.NATURE) { return Color.White; }
           if (move.element == Ability.ELEMENT.WATER) { return Color.White; }
           if (move.element == Ability.ELEMENT.NORMAL) { return Color.White; }
           return Color.White;
       }
    }
}
