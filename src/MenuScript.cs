/*
 * Runs a touch-driven menu. Each frame, every touch that has just ended is cast as a ray from the
 * main camera, and the name of the object it hits picks the action: move the camera to another
 * screen, change a preview, buy or select a character or stage, or load the game scene. State is
 * shared through static ScoreScript fields (coins, bought and unlocked flags, chosen materials,
 * clip and level). The "ScoreBox(Clone)" object is then told by message to apply or save that
 * state. Screen changes run as coroutines that fade out, wait briefly, move the camera and fade
 * back in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MenuScript : MonoBehaviour
{
    private RaycastHit hit;

    private Ray ray;

    /// <summary>
    /// Moved to (78, 1, -10) when the "Wall" object is tapped.
    /// </summary>
    public Transform free;

    /// <summary>
    /// Holds the object that currently sits in the preview spot. A tap on an S-prefixed shop item
    /// sends this object to (100, 0, 20), brings the chosen object to (80, 3.5, -15), and then
    /// points this field at it. It must reference an object before the first such tap, because its
    /// transform is used.
    /// </summary>
    public Transform temp;

    /// <summary>
    /// SomeKidg through Cityg are the shop preview objects that the shop branches in Update swap
    /// into and out of the preview spot through temp.
    /// </summary>
    public Transform SomeKidg;

    public Transform Soldierg;

    public Transform Ninjag;

    public Transform Archerg;

    public Transform Magiciang;

    public Transform Monkeyg;

    public Transform Pirateg;

    public Transform Chickeng;

    public Transform Beachg;

    public Transform Cityg;

    /// <summary>
    /// Selection marker. Choosing a character moves it to a grid slot by local position. Columns
    /// sit at x = -5, 5, 15, 25, the first four characters use row y = 15 and the last four use y =
    /// 5, with z always 1.
    /// </summary>
    public Transform BOX;

    /// <summary>
    /// Each group of eight fields (head, torso, weapon, two legs, bullet, emitter material, audio
    /// clip) is copied into ScoreScript by one character method. Here SomeKid copies the first
    /// group.
    /// </summary>
    public Material head1;

    public Material torso1;

    public Material weapon1;

    public Material leg13;

    public Material leg12;

    public Material bullet1;

    public Material kidemit;

    public AudioClip kidaudio;

    public Material head4;

    public Material torso4;

    public Material weapon4;

    public Material legS;

    public Material legS2;

    public Material bullet4;

    public Material soldieremit;

    public AudioClip soldieraudio;

    public Material head3;

    public Material torso3;

    public Material weapon3;

    public Material legN;

    public Material legN2;

    public Material bullet3;

    public Material ninjaemit;

    public AudioClip ninjaaudio;

    public Material head80;

    public Material torso80;

    public Material weapon80;

    public Material leg80;

    public Material leg800;

    public Material bullet80;

    public Material archeremit;

    public AudioClip archeraudio;

    public Material head81;

    public Material torso81;

    public Material weapon81;

    public Material leg81;

    public Material legN81;

    public Material bullet81;

    public Material magicianemit;

    public AudioClip magicianaudio;

    public Material head82;

    public Material torso82;

    public Material weapon82;

    public Material leg82;

    public Material legN82;

    public Material bullet82;

    public Material monkeyemit;

    public AudioClip monkeyaudio;

    public Material head83;

    public Material torso83;

    public Material weapon83;

    public Material leg83;

    public Material legN83;

    public Material bullet83;

    public Material pirateemit;

    public AudioClip pirateaudio;

    public Material head883;

    public Material torso883;

    public Material weapon883;

    public Material legN88;

    public Material legN882;

    public Material bullet883;

    public Material chickenemit;

    public AudioClip chickenaudio;

    /// <summary>
    /// Receives the "FOut" and "FIn" messages that frame every screen change and scene load.
    /// </summary>
    public GUITexture fadeObject;

    /// <summary>
    /// Stage materials. Backyard, Beach and City store one of them in ScoreScript.setting before
    /// loading the game scene.
    /// </summary>
    public Material yardmat;

    public Material citymat;

    public Material beachmat;

    /// <summary>
    /// Its renderer's material is replaced with a1 to a12 when an achievement tile or its lock is
    /// tapped.
    /// </summary>
    public Transform preview;

    public Material a1;

    public Material a2;

    public Material a3;

    public Material a4;

    public Material a5;

    public Material a6;

    public Material a7;

    public Material a8;

    public Material a9;

    public Material a10;

    public Material a11;

    public Material a12;

    /// <summary>
    /// Objects whose animation AnimCheck switches on. x1 to x3 follow the soldier, ninja and archer
    /// unlocked flags, x4 to x7 the magician, monkey, pirate and chicken bought flags, and x8 and
    /// x9 the beach and city bought flags.
    /// </summary>
    public Transform x1;

    public Transform x2;

    public Transform x3;

    public Transform x4;

    public Transform x5;

    public Transform x6;

    public Transform x7;

    public Transform x8;

    public Transform x9;

    /// <summary>
    /// True while AnimCheck is running, so that Update does not start a second copy.
    /// </summary>
    public bool chekkin;

    /// <summary>
    /// Acts only on touches in the Ended phase, so an action fires when the finger lifts, not when
    /// it lands. Several touches ending in the same frame each get their own raycast and action.
    /// </summary>
    public virtual void Update()
    {
        // AnimCheck sets chekkin before its first yield, so this starts at most one run at a time.
        // In practice the check repeats about once per second.
        if (!chekkin) StartCoroutine(AnimCheck());
        // This one hit struct is shared by every touch in the loop and overwritten by each
        // raycast.
        RaycastHit raycastHit = default(RaycastHit);
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                // Rays are cast from the main camera's current position, so the same screen point
                // reaches different buttons after a screen change. Hits farther than 75 units are
                // ignored.
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out raycastHit, 75))
                {
                    // Names are compared in order and the first match wins. A hit object whose
                    // name matches none of them does nothing.
                    if (raycastHit.collider.gameObject.name == "Play")
                    {
                        StartCoroutine(Play());
                    }
                    else if (raycastHit.collider.gameObject.name == "Wall")
                    {
                        free.position = new Vector3(78, 1, -10);
                    }
                    else if (raycastHit.collider.gameObject.name == "Extras")
                    {
                        StartCoroutine(Extras());
                    }
                    else if (raycastHit.collider.gameObject.name == "Shop")
                    {
                        StartCoroutine(Shop());
                    }
                    else if (raycastHit.collider.gameObject.name == "Quit")
                    {
                        StartCoroutine(Quit());
                    }
                    else if (raycastHit.collider.gameObject.name == "Back")
                    {
                        StartCoroutine(Back());
                    }
                    else if (raycastHit.collider.gameObject.name == "Achievements")
                    {
                        StartCoroutine(Achieve());
                    }
                    else if (raycastHit.collider.gameObject.name == "Reset")
                    {
                        // Both messages go to the same object in this order, so "ScoreSave" is
                        // handled after "Reset" within the same tap.
                        GameObject.Find("ScoreBox(Clone)").SendMessage("Reset");
                        GameObject.Find("ScoreBox(Clone)").SendMessage("ScoreSave");
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve1" || raycastHit.collider.gameObject.name == "Lock1")
                    {
                        // An achievement tile and its lock share a handler, so tapping either one
                        // shows the same preview.
                        Achieve1();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve2" || raycastHit.collider.gameObject.name == "Lock2")
                    {
                        Achieve2();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve3" || raycastHit.collider.gameObject.name == "Lock3")
                    {
                        Achieve3();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve4" || raycastHit.collider.gameObject.name == "Lock4")
                    {
                        Achieve4();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve5" || raycastHit.collider.gameObject.name == "Lock5")
                    {
                        Achieve5();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve6" || raycastHit.collider.gameObject.name == "Lock6")
                    {
                        Achieve6();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve7" || raycastHit.collider.gameObject.name == "Lock7")
                    {
                        Achieve7();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve8" || raycastHit.collider.gameObject.name == "Lock8")
                    {
                        Achieve8();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve9" || raycastHit.collider.gameObject.name == "Lock9")
                    {
                        Achieve9();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve10" || raycastHit.collider.gameObject.name == "Lock10")
                    {
                        Achieve10();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve11" || raycastHit.collider.gameObject.name == "Lock11")
                    {
                        Achieve11();
                    }
                    else if (raycastHit.collider.gameObject.name == "Achieve12" || raycastHit.collider.gameObject.name == "Lock12")
                    {
                        Achieve12();
                    }
                    else if (raycastHit.collider.gameObject.name == "Backyard")
                    {
                        StartCoroutine(Backyard());
                    }
                    else if (raycastHit.collider.gameObject.name == "Beach")
                    {
                        StartCoroutine(Beach());
                    }
                    else if (raycastHit.collider.gameObject.name == "City")
                    {
                        StartCoroutine(City());
                    }
                    else if (raycastHit.collider.gameObject.name == "Lock")
                    {
                        // Continuing moves straight on to the next touch. Since nothing follows
                        // the name checks, this branch has no effect.
                        continue;
                    }
                    else if (raycastHit.collider.gameObject.name == "SSomeKid")
                    {
                        // Example: with Soldierg in the preview spot, tapping "SNinja" parks
                        // Soldierg at (100, 0, 20), puts Ninjag at (80, 3.5, -15), and leaves temp
                        // pointing at Ninjag for the next swap.
                        temp.transform.position = new Vector3(100, 0, 20);
                        SomeKidg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = SomeKidg;
                    }
                    else if (raycastHit.collider.gameObject.name == "SSoldier")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Soldierg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Soldierg;
                    }
                    else if (raycastHit.collider.gameObject.name == "SNinja")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Ninjag.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Ninjag;
                    }
                    else if (raycastHit.collider.gameObject.name == "SArcher")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Archerg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Archerg;
                    }
                    else if (raycastHit.collider.gameObject.name == "SMagician")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Magiciang.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Magiciang;
                    }
                    else if (raycastHit.collider.gameObject.name == "SMonkey")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Monkeyg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Monkeyg;
                    }
                    else if (raycastHit.collider.gameObject.name == "SPirate")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Pirateg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Pirateg;
                    }
                    else if (raycastHit.collider.gameObject.name == "SChicken")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Chickeng.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Chickeng;
                    }
                    else if (raycastHit.collider.gameObject.name == "SCity1")
                    {
                        // The stage previews go through the same spot and the same temp swap as
                        // the characters.
                        temp.transform.position = new Vector3(100, 0, 20);
                        Cityg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Cityg;
                    }
                    else if (raycastHit.collider.gameObject.name == "SBeach1")
                    {
                        temp.transform.position = new Vector3(100, 0, 20);
                        Beachg.transform.position = new Vector3(80, 3.5f, -15);
                        temp = Beachg;
                    }
                    else if (raycastHit.collider.gameObject.name == "BSoldier1")
                    {
                        // The soldier, ninja and archer buy buttons change nothing here. Those
                        // three are shown as available through ScoreScript's unlocked flags, not
                        // bought with coins.
                        continue;
                    }
                    else if (raycastHit.collider.gameObject.name == "BNinja1")
                    {
                        continue;
                    }
                    else if (raycastHit.collider.gameObject.name == "BArcher1")
                    {
                        continue;
                    }
                    else if (raycastHit.collider.gameObject.name == "BMagician1")
                    {
                        // A purchase needs at least the full price, so coins never go negative
                        // here; 300 coins buys it and leaves 0. An item already bought is not
                        // charged again.
                        if (ScoreScript.magicianBought != 1 && ScoreScript.coins >= 300)
                        {
                            ScoreScript.magicianBought = 1;
                            ScoreScript.coins = checked(ScoreScript.coins - 300);
                        }
                    }
                    else if (raycastHit.collider.gameObject.name == "BMonkey1")
                    {
                        // Same rule as the magician at 300 coins: with 450 coins, the monkey is
                        // bought and 150 remain.
                        if (ScoreScript.monkeyBought != 1 && ScoreScript.coins >= 300)
                        {
                            ScoreScript.monkeyBought = 1;
                            ScoreScript.coins = checked(ScoreScript.coins - 300);
                        }
                    }
                    else if (raycastHit.collider.gameObject.name == "BPirate1")
                    {
                        // The pirate costs 800 coins; with 900 coins the purchase leaves 100.
                        if (ScoreScript.pirateBought != 1 && ScoreScript.coins >= 800)
                        {
                            ScoreScript.pirateBought = 1;
                            ScoreScript.coins = checked(ScoreScript.coins - 800);
                        }
                    }
                    else if (raycastHit.collider.gameObject.name == "BChicken1")
                    {
                        // The chicken costs 1000 coins and needs at least that many, so 999 coins
                        // buys nothing.
                        if (ScoreScript.chickenBought != 1 && ScoreScript.coins >= 1000)
                        {
                            ScoreScript.chickenBought = 1;
                            ScoreScript.coins = checked(ScoreScript.coins - 1000);
                        }
                    }
                    else if (raycastHit.collider.gameObject.name == "BBeach1")
                    {
                        // The beach stage costs 100 coins.
                        if (ScoreScript.beachBought != 1 && ScoreScript.coins >= 100)
                        {
                            ScoreScript.beachBought = 1;
                            ScoreScript.coins = checked(ScoreScript.coins - 100);
                        }
                    }
                    else if (raycastHit.collider.gameObject.name == "BCity1")
                    {
                        // The city stage costs 500 coins.
                        if (ScoreScript.cityBought != 1 && ScoreScript.coins >= 500)
                        {
                            ScoreScript.cityBought = 1;
                            ScoreScript.coins = checked(ScoreScript.coins - 500);
                        }
                    }
                    else if (raycastHit.collider.gameObject.name == "SSomeKid1")
                    {
                        // The character method copies that character's materials and clip into
                        // ScoreScript and sends "SetChar". Then BOX moves over the chosen slot.
                        SomeKid();
                        BOX.transform.localPosition = new Vector3(-5, 15, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SSoldier1")
                    {
                        Soldier();
                        BOX.transform.localPosition = new Vector3(5, 15, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SNinja1")
                    {
                        Ninja();
                        BOX.transform.localPosition = new Vector3(15, 15, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SArcher1")
                    {
                        Archer();
                        BOX.transform.localPosition = new Vector3(25, 15, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SMagician1")
                    {
                        // The last four characters fill the second row of the grid (y = 5),
                        // reusing the same four column x values as the first row.
                        Magician();
                        BOX.transform.localPosition = new Vector3(-5, 5, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SMonkey1")
                    {
                        Monkey();
                        BOX.transform.localPosition = new Vector3(5, 5, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SPirate1")
                    {
                        Pirate();
                        BOX.transform.localPosition = new Vector3(15, 5, 1);
                    }
                    else if (raycastHit.collider.gameObject.name == "SChicken1")
                    {
                        Chicken();
                        BOX.transform.localPosition = new Vector3(25, 5, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only ever enables animations, never disables them. An item stays animated even if its flag
    /// later returns to a value other than 1.
    /// </summary>
    public virtual IEnumerator AnimCheck()
    {
        chekkin = true;
        if (ScoreScript.soldierUnlocked == 1) x1.animation.enabled = true;
        if (ScoreScript.ninjaUnlocked == 1) x2.animation.enabled = true;
        if (ScoreScript.archerUnlocked == 1) x3.animation.enabled = true;
        if (ScoreScript.magicianBought == 1) x4.animation.enabled = true;
        if (ScoreScript.monkeyBought == 1) x5.animation.enabled = true;
        if (ScoreScript.pirateBought == 1) x6.animation.enabled = true;
        if (ScoreScript.chickenBought == 1) x7.animation.enabled = true;
        if (ScoreScript.beachBought == 1) x8.animation.enabled = true;
        if (ScoreScript.cityBought == 1) x9.animation.enabled = true;
        // Holding chekkin true for one second limits how often Update can restart the check.
        yield return new WaitForSeconds(1);
        chekkin = false;
    }

    /// <summary>
    /// Camera x positions select the menu screen: 0 is the main menu (Back), -100 Extras, 100 Shop,
    /// 200 Play and 300 Achievements. All use y = 1 and z = -50.
    /// </summary>
    public virtual IEnumerator Play()
    {
        fadeObject.SendMessage("FOut");
        // The short wait lets the fade-out begin before the camera jumps, so the move happens
        // behind the fade.
        yield return new WaitForSeconds(0.1f);
        Camera.main.transform.position = new Vector3(200, 1, -50);
        fadeObject.SendMessage("FIn");
        // The round counters are cleared each time Play is entered, after the camera has moved.
        ScoreScript.score = 0;
        ScoreScript.civKilled = 0;
        ScoreScript.shotsFired = 0;
    }

    public virtual IEnumerator Extras()
    {
        fadeObject.SendMessage("FOut");
        yield return new WaitForSeconds(0.1f);
        Camera.main.transform.position = new Vector3(-100, 1, -50);
        fadeObject.SendMessage("FIn");
    }

    public virtual IEnumerator Shop()
    {
        fadeObject.SendMessage("FOut");
        yield return new WaitForSeconds(0.1f);
        Camera.main.transform.position = new Vector3(100, 1, -50);
        fadeObject.SendMessage("FIn");
    }

    /// <summary>
    /// The 0.2-second wait gives the fade-out time to run before the application is asked to quit.
    /// </summary>
    public virtual IEnumerator Quit()
    {
        fadeObject.SendMessage("FOut");
        yield return new WaitForSeconds(0.2f);
        Application.Quit();
    }

    /// <summary>
    /// Uses a 0.2-second wait before the move, where the other screen changes wait 0.1 seconds.
    /// </summary>
    public virtual IEnumerator Achieve()
    {
        fadeObject.SendMessage("FOut");
        yield return new WaitForSeconds(0.2f);
        Camera.main.transform.position = new Vector3(300, 1, -50);
        fadeObject.SendMessage("FIn");
    }

    /// <summary>
    /// Achieve1 to Achieve12 only set the preview renderer's material to the matching field, a1 to
    /// a12.
    /// </summary>
    public virtual void Achieve1()
    {
        preview.renderer.material = a1;
    }

    public virtual void Achieve2()
    {
        preview.renderer.material = a2;
    }

    public virtual void Achieve3()
    {
        preview.renderer.material = a3;
    }

    public virtual void Achieve4()
    {
        preview.renderer.material = a4;
    }

    public virtual void Achieve5()
    {
        preview.renderer.material = a5;
    }

    public virtual void Achieve6()
    {
        preview.renderer.material = a6;
    }

    public virtual void Achieve7()
    {
        preview.renderer.material = a7;
    }

    public virtual void Achieve8()
    {
        preview.renderer.material = a8;
    }

    public virtual void Achieve9()
    {
        preview.renderer.material = a9;
    }

    public virtual void Achieve10()
    {
        preview.renderer.material = a10;
    }

    public virtual void Achieve11()
    {
        preview.renderer.material = a11;
    }

    public virtual void Achieve12()
    {
        preview.renderer.material = a12;
    }

    /// <summary>
    /// Returns the camera to the main menu position at x = 0.
    /// </summary>
    public virtual IEnumerator Back()
    {
        fadeObject.SendMessage("FOut");
        yield return new WaitForSeconds(0.1f);
        Camera.main.transform.position = new Vector3(0, 1, -50);
        fadeObject.SendMessage("FIn");
    }

    /// <summary>
    /// All three stage coroutines load scene index 1. The chosen stage travels only through
    /// ScoreScript.setting and ScoreScript.level: 1 for the backyard, 2 for the beach and 3 for the
    /// city.
    /// </summary>
    public virtual IEnumerator Backyard()
    {
        // Stops this object's own audio source before the fade so that menu sound does not
        // continue into the load.
        audio.Stop();
        fadeObject.SendMessage("FOut");
        ScoreScript.setting = yardmat;
        ScoreScript.level = 1;
        // "SetLevel" is sent before the wait and the scene load, so it sees the material and level
        // just written.
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetLevel");
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Same sequence as Backyard, with the beach material and level 2.
    /// </summary>
    public virtual IEnumerator Beach()
    {
        audio.Stop();
        fadeObject.SendMessage("FOut");
        ScoreScript.setting = beachmat;
        ScoreScript.level = 2;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetLevel");
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Same sequence as Backyard, with the city material and level 3.
    /// </summary>
    public virtual IEnumerator City()
    {
        audio.Stop();
        fadeObject.SendMessage("FOut");
        ScoreScript.setting = citymat;
        ScoreScript.level = 3;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetLevel");
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Each character method writes the same eight ScoreScript fields and then sends "SetChar". All
    /// eight are written before the message, so "SetChar" sees a complete set.
    /// </summary>
    public virtual void SomeKid()
    {
        ScoreScript.head = head1;
        ScoreScript.torso = torso1;
        ScoreScript.weapon = weapon1;
        // Here leg12 goes to leg1 and leg13 goes to leg2, the reverse of their field order.
        ScoreScript.leg1 = leg12;
        ScoreScript.leg2 = leg13;
        ScoreScript.bullet = bullet1;
        ScoreScript.emitter1 = kidemit;
        ScoreScript.myClip = kidaudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The soldier group: legS fills leg1 and legS2 fills leg2.
    /// </summary>
    public virtual void Soldier()
    {
        ScoreScript.head = head4;
        ScoreScript.torso = torso4;
        ScoreScript.weapon = weapon4;
        ScoreScript.leg1 = legS;
        ScoreScript.leg2 = legS2;
        ScoreScript.bullet = bullet4;
        ScoreScript.emitter1 = soldieremit;
        ScoreScript.myClip = soldieraudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The ninja group: legN fills leg1 and legN2 fills leg2.
    /// </summary>
    public virtual void Ninja()
    {
        ScoreScript.head = head3;
        ScoreScript.torso = torso3;
        ScoreScript.weapon = weapon3;
        ScoreScript.leg1 = legN;
        ScoreScript.leg2 = legN2;
        ScoreScript.bullet = bullet3;
        ScoreScript.emitter1 = ninjaemit;
        ScoreScript.myClip = ninjaaudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The archer group: leg80 fills leg1 and leg800 fills leg2.
    /// </summary>
    public virtual void Archer()
    {
        ScoreScript.head = head80;
        ScoreScript.torso = torso80;
        ScoreScript.weapon = weapon80;
        ScoreScript.leg1 = leg80;
        ScoreScript.leg2 = leg800;
        ScoreScript.bullet = bullet80;
        ScoreScript.emitter1 = archeremit;
        ScoreScript.myClip = archeraudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The magician group. This method does not check magicianBought; the shop tap calls it
    /// directly.
    /// </summary>
    public virtual void Magician()
    {
        ScoreScript.head = head81;
        ScoreScript.torso = torso81;
        ScoreScript.weapon = weapon81;
        ScoreScript.leg1 = leg81;
        ScoreScript.leg2 = legN81;
        ScoreScript.bullet = bullet81;
        ScoreScript.emitter1 = magicianemit;
        ScoreScript.myClip = magicianaudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The monkey group: leg82 fills leg1 and legN82 fills leg2.
    /// </summary>
    public virtual void Monkey()
    {
        ScoreScript.head = head82;
        ScoreScript.torso = torso82;
        ScoreScript.weapon = weapon82;
        ScoreScript.leg1 = leg82;
        ScoreScript.leg2 = legN82;
        ScoreScript.bullet = bullet82;
        ScoreScript.emitter1 = monkeyemit;
        ScoreScript.myClip = monkeyaudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The pirate group: leg83 fills leg1 and legN83 fills leg2.
    /// </summary>
    public virtual void Pirate()
    {
        ScoreScript.head = head83;
        ScoreScript.torso = torso83;
        ScoreScript.weapon = weapon83;
        ScoreScript.leg1 = leg83;
        ScoreScript.leg2 = legN83;
        ScoreScript.bullet = bullet83;
        ScoreScript.emitter1 = pirateemit;
        ScoreScript.myClip = pirateaudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// The chicken group: legN88 fills leg1 and legN882 fills leg2.
    /// </summary>
    public virtual void Chicken()
    {
        ScoreScript.head = head883;
        ScoreScript.torso = torso883;
        ScoreScript.weapon = weapon883;
        ScoreScript.leg1 = legN88;
        ScoreScript.leg2 = legN882;
        ScoreScript.bullet = bullet883;
        ScoreScript.emitter1 = chickenemit;
        ScoreScript.myClip = chickenaudio;
        GameObject.Find("ScoreBox(Clone)").SendMessage("SetChar");
    }

    /// <summary>
    /// Has no body, and nothing in this class calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
