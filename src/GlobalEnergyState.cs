/*
 * Central game state for the planet colony: it keeps energy, oxygen, metal, population and rocket
 * progress, along with a registry of placed buildings. Each frame Update rebuilds drain and
 * production from the registry in updateAllValues, applies the net change to the stocks, clamps
 * them to their capacities, counts days from the planet's rotation and refreshes every tagged UI
 * element. The building buttons call the create*Button methods to set the selected type.
 * buildOrToggle, given a tile id, either toggles the building already on that tile or spends metal
 * and asks tileSelector to place a new one. Random events and cheat keys start timed coroutines
 * that show and hide warning panels.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GlobalEnergyState : MonoBehaviour
{
    /// <summary>
    /// Current stored energy; Update clamps it between -1 and energyCapacity after each frame's
    /// change.
    /// </summary>
    private float totalCurrentEnergyLevel;
    /// <summary>
    /// These totals are rebuilt every frame by updateAllValues as per-frame amounts already
    /// multiplied by delta time, not as per-second rates.
    /// </summary>
    private float totalEnergyProduction;
    private float totalEnergyDrain;
    private float netEnergyChange;

    private String testmessage = "Torradex is great";

    /// <summary>
    /// Oxygen stock; when it is zero or below at the start of an Update, the GameOver scene is
    /// loaded.
    /// </summary>
    private float totalCurrentOxygenLevel;
    private float oxygenCapacity;

    private float currentOxygenDrain;
    private float oxygenProduction;

    private int currentSelectedTriangle;
    /// <summary>
    /// Raised by 500 for each battery built; the energy bar fill and the ratio text divide by it.
    /// </summary>
    private int energyCapacity;
    /// <summary>
    /// Not assigned in this class, so Start adds its default value 0 to triangleRegistry.
    /// </summary>
    private int cityIndex;
    /// <summary>
    /// Progress needed to launch; each paid rocket step adds 1000, so ten steps reach it.
    /// </summary>
    private float rocketTargetValue = 10000.0f;
    /// <summary>
    /// Number of buildings allowed before hasSpace refuses; each house adds 5, and the starting
    /// city counts toward it.
    /// </summary>
    private int buildingLimit = 10;
    private int currentPopulation;
    private float currentMetal;
    /// <summary>
    /// Selection set by the UI buttons; buildOrToggle and hasResources switch on it to choose cost
    /// and effect.
    /// </summary>
    public enum EnumBuilding
    {
        Mine,
        House,
        Battery,
        City,
        SolarPanel,
        AirStorage
    };

    public float TotalCurrentEnergyLevel { get => totalCurrentEnergyLevel; set => totalCurrentEnergyLevel = value; }
    public float TotalEnergyProduction { get => totalEnergyProduction; set => totalEnergyProduction = value; }
    public float TotalEnergyDrain { get => totalEnergyDrain; set => totalEnergyDrain = value; }
    public float NetEnergyChange { get => netEnergyChange; set => netEnergyChange = value; }
    public int CurrentSelectedTriangle { get => currentSelectedTriangle; set => currentSelectedTriangle = value; }
    public EnumBuilding CurrentSelectedBuilding { get => currentSelectedBuilding; set => currentSelectedBuilding = value; }
    public bool BuildingSelected { get => buildingSelected; set => buildingSelected = value; }
    public string Testmessage { get => testmessage; set => testmessage = value; }

    /// <summary>
    /// Type the next buildOrToggle will place; it stays set after unpressButtons clears
    /// buildingSelected.
    /// </summary>
    private EnumBuilding currentSelectedBuilding;
    private bool buildingSelected;
    float NetOxygenChange;
    float rocketProgress;

    int gameCounter;
    int solarFlareTimer;
    bool solarFlareHappened;

    /// <summary>
    /// Prefabs spawned by createComet and createPirateShip.
    /// </summary>
    public GameObject comet;
    public GameObject pirates;
    private int daysPlayed;
    /// <summary>
    /// Latch for day counting: it is set when the rotation passes 350 degrees and cleared below 10,
    /// so each full turn counts only once.
    /// </summary>
    private bool daysSwitch;

    /// <summary>
    /// Buildings placed so far; its count drives the starting-city check, the building limit and
    /// the per-frame totals.
    /// </summary>
    private List<BuildingBase> buildingRegistry;
    private List<int> triangleRegistry;
    tileSelector TileSelectorReference;
    public GameObject light;
    /// <summary>
    /// Fixed once in Start, so moving the light afterwards does not change solar output.
    /// </summary>
    Vector3 lightDir;

    /// <summary>
    /// Seconds accumulated since the last random-event roll.
    /// </summary>
    private float time;

    /// <summary>
    /// Sets the starting stocks: 2000 energy, oxygen and metal, 50 people, and a capacity of 2000
    /// for both energy and oxygen. The first building is not placed here; Update does that when it
    /// finds the registry empty.
    /// </summary>
    void Start() {
        // Reads the public light object, so it must be assigned before Start runs; the vector is
        // normalized so its length does not scale solar output.
        lightDir = Vector3.Normalize(transform.position - light.transform.position);
        buildingRegistry = new List<BuildingBase>();
        triangleRegistry = new List<int>();
        TileSelectorReference = FindObjectOfType<tileSelector>();
        totalCurrentEnergyLevel = 2000;
        totalCurrentOxygenLevel = 2000;
        currentMetal = 2000.0f;
        currentPopulation = 50;
        energyCapacity = 2000;

        oxygenCapacity = 2000.0f; 
        currentOxygenDrain = 100.0f;

        TotalEnergyDrain = 100.0f;

        solarFlareHappened = false;
        daysPlayed = 0;
        daysSwitch = false;
        triangleRegistry.Add(cityIndex);

        rocketProgress = 0.0f;

        Debug.Log("we have started!");


        gameCounter = 0;
    }

    void Update()
    {
        // An empty registry means play has just begun. The free City goes on tile 500, and
        // buildOrToggle adds it to the registry, so this branch runs once.
        if (buildingRegistry.Count == 0)
        {
            CurrentSelectedBuilding = EnumBuilding.City;
            buildOrToggle(500);
            Debug.Log("Placing startin base");
        }
        time += Time.deltaTime;
        gameCounter++;
        checkCheatKeys();

        // Once a full second has accumulated, one random-event roll is made and the timer is set
        // back to zero, which drops any fraction over one second.
        if (time > 1)
        {
            tryRandomEvent();
            time = 0;
        }

        #region GameOver
        // This check sees the level from the previous frame, because this frame's oxygen change is
        // applied further down.
        if (totalCurrentOxygenLevel <= 0)
        {
            SceneManager.LoadScene("GameOver");
        }
        #endregion

        #region DayCounting
        // A day is counted when the tile selector's parent turns past 350 degrees about y. For
        // example, going from 349 to 351 adds one day, and nothing more is added until the angle
        // has dropped under 10.
        if (TileSelectorReference.getParentTrans().rotation.eulerAngles.y > 350 )
        {
            if (!daysSwitch)
            {
                daysPlayed += 1;
                daysSwitch = true;
            }
        }else if (TileSelectorReference.getParentTrans().rotation.eulerAngles.y < 10)
        {
            daysSwitch = false;
        }
        GameObject.FindGameObjectWithTag("dayText").GetComponent<Text>().text = "Day " + daysPlayed;
        #endregion

        // updateAllValues has to run first: it rebuilds production and drain as this frame's
        // amounts, which the next lines add to the stocks.
        updateAllValues(Time.deltaTime); //this will get the power production and oxygen production

        UpdateMetalCounter(currentMetal);

        // Both totals are already scaled by delta time, so the change is added directly. For
        // example, a City plus one House drain (10+10)*0.02 = 0.4 energy in a 0.02 s frame.
        netEnergyChange = TotalEnergyProduction - TotalEnergyDrain;
        totalCurrentEnergyLevel += (netEnergyChange);

        NetOxygenChange = oxygenProduction - currentOxygenDrain;
        totalCurrentOxygenLevel += NetOxygenChange;

        // The floor of -1 keeps a drained level below zero, so Mines and OxygenStores, which need
        // a positive level, stay idle until production refills it.
        totalCurrentEnergyLevel = Mathf.Min(totalCurrentEnergyLevel, energyCapacity);//cap it off at energyCapacity
        totalCurrentEnergyLevel = Mathf.Max(totalCurrentEnergyLevel, -1);//making sure can't go below -1

        totalCurrentOxygenLevel = Mathf.Min(totalCurrentOxygenLevel, oxygenCapacity);//cap it off at oxygenCapacity
        totalCurrentOxygenLevel = Mathf.Max(totalCurrentOxygenLevel, -1);//making sure can't go below -1

        // Dividing the per-frame change by this frame's delta time turns it back into a per-second
        // rate, for example -0.4 / 0.02 = -20/s; the int cast truncates toward zero.
        GameObject.FindGameObjectWithTag("EnergyTextTag").GetComponent<Text>().text =
            "Energy production: " + (int)(netEnergyChange /Time.deltaTime)  + "/s";

        GameObject.FindGameObjectWithTag("energyBarFG").GetComponent<Image>().fillAmount =
            (this.TotalCurrentEnergyLevel / energyCapacity);

        GameObject.FindGameObjectWithTag("ratioEnergy").GetComponent<Text>().text =
            "" + (int)TotalCurrentEnergyLevel + "/" + energyCapacity;


        GameObject.FindGameObjectWithTag("oxygenTextTag").GetComponent<Text>().text =
            "Oxygen production: " + (int)(NetOxygenChange / Time.deltaTime) + "/s";

        GameObject.FindGameObjectWithTag("oxygenBarFG").GetComponent<Image>().fillAmount =
            (totalCurrentOxygenLevel / oxygenCapacity);

        GameObject.FindGameObjectWithTag("ratioOxygen").GetComponent<Text>().text =
    "" + (int)totalCurrentOxygenLevel + "/" + (int)oxygenCapacity;

        // The bar fills in tenths, because each paid step adds 1000 toward the 10000 target.
        GameObject.FindGameObjectWithTag("rocketProgressFG").GetComponent<Image>().fillAmount =
            (rocketProgress / rocketTargetValue);

        // Shows placed buildings against the current limit, for example 2/15 with the City and one
        // House.
        GameObject.FindGameObjectWithTag("buildingCounterTag").GetComponent<Text>().text = "" + buildingRegistry.Count + "/" + buildingLimit;
    }


    #region KeyCheats

    /// <summary>
    /// Debug keys are checked once per frame, and only the first matching key in the chain acts: 1
    /// starts a flare, 2 a comet, 4 adds resources, = adds 1000 rocket progress with no cost or
    /// launch check, and Escape quits.
    /// </summary>
    private void checkCheatKeys()
    {

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Debug.Log("we hit a key 1!!! spawning solar flare");
            // Pressing the key again during a flare starts a second copy; the earlier copy still
            // hides the panel when its own 30 seconds end.
            StartCoroutine("createSolarFlareCoroutine");

        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Debug.Log("we hit a key 2!!! SPAWNING A COMET");
            createComet();
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            //Unused
            Debug.Log("we hit a key 3!!!");
        }
        else if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            Debug.Log("we hit a key 4!!!");
            currentMetal += 10000.0f;
            // Energy and oxygen are clamped back to their capacities later in the same Update, so
            // only metal keeps the full 10000.
            TotalCurrentEnergyLevel += 10000.0f;
            totalCurrentOxygenLevel += 10000.0f;
        }
        else if (Input.GetKeyDown(KeyCode.Equals))
        {
            //Add rocket progress.
            rocketProgress += 1000.0f;
        }else if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

    #endregion

    #region RandomEvents

    /// <summary>
    /// Runs about once a second. Random.Range(0f,1f) reaches 0.9 or more roughly one time in ten,
    /// and the integer Range(0,4) then picks 0 to 3 because its upper bound is exclusive. That
    /// gives flare, comet and pirates about a 2.5% chance each per roll.
    /// </summary>
    private void tryRandomEvent()
    {
        if(UnityEngine.Random.Range(0f,1f) >= 0.9)
        {
            int chosenEvent = UnityEngine.Random.Range(0,4);
            switch(chosenEvent)
            {
                case 0:
                    StartCoroutine("createSolarFlareCoroutine");
                    break;
                case 1:
                    createComet();
                    break;
                case 2:
                    createPirateShip();
                    break;
                case 3:
                    //Unused
                    break;
            }
        }
    }

    private void createPirateShip()
    {
        // The ship spawns at the tile selector's center moved to x = -10 and is turned to face
        // that center.
        Vector3 spawnPosition = TileSelectorReference.GetCenter();
        spawnPosition.x = -10f;
        Quaternion spawnRotation = Quaternion.LookRotation(TileSelectorReference.GetCenter() - spawnPosition, Vector3.up);
        Instantiate(pirates, spawnPosition, spawnRotation);
    }

    private void createComet(){
        // Shows the comet warning for five seconds and spawns the comet at x = 10. The rotation is
        // taken before x is changed, so the comet faces along the center's direction from the
        // origin, not toward the center.
        StartCoroutine("createCometPanelCountdown");
            
        Vector3 spawnPosition = TileSelectorReference.GetCenter();
        Quaternion spawnRotation = Quaternion.LookRotation(spawnPosition, Vector3.up);
        spawnPosition.x = 10f;
        Instantiate(comet, spawnPosition, spawnRotation);
    }

    IEnumerator createCometPanelCountdown()
    {
        // Panels are shown and hidden by setting their x scale to 1 or 0; WaitForSeconds counts
        // scaled game time.
        RectTransform panel = GameObject.FindGameObjectWithTag("cometWarning").GetComponent<RectTransform>();
        Vector3 scale = panel.localScale;
        scale.x = 1.0f;
        panel.localScale = scale;
        yield return new WaitForSeconds(5.0f);
        scale.x = 0.0f;
        panel.localScale = scale;
    }

    IEnumerator createSolarFlareCoroutine()
    {
        // Raises the tagged sun light to intensity 5 and shows the flare panel for 30 seconds,
        // then sets both back to 0.
        Light sunLight = GameObject.FindGameObjectWithTag("solarFlareTag").GetComponent<Light>();
        RectTransform panel = GameObject.FindGameObjectWithTag("solarFlareWarning").GetComponent<RectTransform>();
        Vector3 scale = panel.localScale;
        sunLight.intensity = 5f;
        scale.x = 1.0f;
        panel.localScale = scale;
        solarFlareHappened = true;
        yield return new WaitForSeconds (30.0f);
        scale.x = 0.0f;
        panel.localScale = scale;
        sunLight.intensity = 0f;
    }

    /// <summary>
    /// Shows msg in the generic panel for 2 seconds; callers pass the text as the single argument
    /// of StartCoroutine by name.
    /// </summary>
    IEnumerator createGenericMessage(string msg = "you don't have the resources")
    {
        var delay = 2;
        RectTransform panel = GameObject.FindGameObjectWithTag("genericPanel").GetComponent<RectTransform>();
        Vector3 scale = panel.localScale;
        scale.x = 1.0f;
        panel.localScale = scale;
        GameObject.FindGameObjectWithTag("genericWarningText").GetComponent<Text>().text = msg;
        yield return new WaitForSeconds(delay);
        scale.x = 0.0f;
        panel.localScale = scale;

    }

    private void createSolarFlare()
    {
        // Shows the same panel and light as the flare coroutine but does not hide them itself; it
        // only stores solarFlareTimer, and stopSolarFlare hides them.
        Light sunLight = GameObject.FindGameObjectWithTag("solarFlareTag").GetComponent<Light>();
        RectTransform panel = GameObject.FindGameObjectWithTag("solarFlareWarning").GetComponent<RectTransform>();
        Vector3 scale = panel.localScale;
        scale.x = 1.0f;
        panel.localScale = scale;
        solarFlareHappened = true;
        sunLight.intensity = 5f;
        solarFlareTimer = 1800;
    }

    private void stopSolarFlare()
    {
        Light sunLight = GameObject.FindGameObjectWithTag("solarFlareTag").GetComponent<Light>();
        RectTransform panel = GameObject.FindGameObjectWithTag("solarFlareWarning").GetComponent<RectTransform>();

        Vector3 scale = panel.localScale;
        scale.x = 0.0f;
        panel.localScale = scale;
        sunLight.intensity = 0f;
    }

    #endregion



    /// <summary>
    /// Totals this frame's drain and production by walking the registry and matching each
    /// building's exact runtime type, so a subclass of these types would fall through to the final
    /// else.
    /// </summary>
    private void updateAllValues(float delta)
    {
        //updates all values based on the buildings currently registered and their enabled/disabled state.
        //updates the metal stocks as well.
        
        totalEnergyDrain = 0;
        // All four totals start from zero on each call, so values added earlier by
        // RegisterBuilding do not carry over.
        TotalEnergyProduction = 0;
        oxygenProduction = 0;
        currentOxygenDrain = 0;

        // Per-second rates: Battery 10 energy when enabled; Mine 50 energy for 30 metal; House 10
        // energy and 25 oxygen; OxygenStore 20 energy for 30 oxygen; City 10 energy and 10 oxygen;
        // SolarPanel half of getEnergyMade.
        foreach (BuildingBase building in buildingRegistry)
        {
            if (building.GetType() == typeof(Battery))
            {
                if (!building.getDisabled())
                {
                    TotalEnergyDrain += 10f * delta;
                }
            }
            else if (building.GetType() == typeof(Mine))
            {
                if (!building.getDisabled())
                {
                    // Mines and oxygen stores read the previous frame's level, so in one frame
                    // they all run or all stop together, even if their combined drain then takes
                    // the level below zero.
                    if (totalCurrentEnergyLevel > 0.0f)
                    {
                        // Metal is added straight to the stock here rather than through a
                        // per-frame total, as energy is.
                        currentMetal += 30f * delta;
                        totalEnergyDrain += 50f * delta;
                    }
                }
            }
            else if (building.GetType() == typeof(House))
            {
                // Houses and the City drain whatever their disabled flag says, so toggling them
                // changes nothing here.
                TotalEnergyDrain += 10f * delta;
                currentOxygenDrain += 25f * delta;
            }
            else if (building.GetType() == typeof(OxygenStore))
            {
                if (!building.getDisabled())
                {
                    if (totalCurrentEnergyLevel > 0.0f)
                    {
                        TotalEnergyDrain += 20f * delta;
                        oxygenProduction += 30f * delta;
                    }
                }
                
            }
            
            else if (building.GetType() == typeof(City))
            {
                TotalEnergyDrain += 10f * delta;
                currentOxygenDrain += 10f * delta;
            }
            else if (building.GetType() == typeof(SolarPanel))
            {
                SolarPanel spInstance = (SolarPanel)building;
                // For example, a panel whose normal points straight at the light gets 200 from
                // getEnergyMade, which gives 100 energy per second after the 0.5 factor.
                totalEnergyProduction += (0.5f * spInstance.getEnergyMade(TileSelectorReference.getNormals(), lightDir) * delta);
            }
            else
            {
                Debug.Log("THIS SHOULD NEVER BE CALLED");
            }
        }

        // Refreshes the metal and people text; Update refreshes metal once more right after this
        // call.
        UpdateMetalCounter(currentMetal);//calls function in ui
        UpdatePeopleCounter(currentPopulation);//call function in ui
    }

    /// <summary>
    /// Sums the raw getEnergyMade of every SolarPanel, without the 0.5 factor or delta time and
    /// whatever their disabled state.
    /// </summary>
    private float calculateEnergyProduction()
    {
        float output = 0;
        foreach(var building in buildingRegistry)
        {
            if(building.GetType() == typeof(SolarPanel))
            {
                SolarPanel spInstance = (SolarPanel)building;
                output += spInstance.getEnergyMade(TileSelectorReference.getNormals(), lightDir);
            }
        }
        return output;
    }


    public void UpdatePeopleCounter(int newPeople)
    {
        GameObject.FindGameObjectWithTag("peopleTextTag").GetComponent<Text>().text =
            "" + newPeople;
    }

    /// <summary>
    /// Writes the value to the tagged text, truncated to an integer.
    /// </summary>
    public void UpdateMetalCounter(float newMetal)
    {
        GameObject.FindGameObjectWithTag("metalTextTag").GetComponent<Text>().text =
            "" + (int)newMetal;
    }

    // Methods!

    public void RegisterBuilding(BuildingBase building)
    {
        
        // Adds the building and folds its stored figures into the totals; updateAllValues resets
        // those totals each frame, so this effect lasts only until the next Update.
        buildingRegistry.Add(building);

        totalEnergyDrain += building.EnergyConsumption;
        totalEnergyProduction += building.EnergyCreation;
        NetEnergyChange = totalEnergyProduction - TotalEnergyDrain;

    }

    public void UnregisterBuilding(BuildingBase building)
    {
        // Remove takes out only the first matching reference; as with registering, the subtracted
        // figures are overwritten on the next frame.
        buildingRegistry.Remove(building);


        totalEnergyDrain -= building.EnergyConsumption;
        totalEnergyProduction -= building.EnergyCreation;
        NetEnergyChange = totalEnergyProduction - TotalEnergyDrain;

    }

    public void DisableBuilding(BuildingBase building)
    {
    }

    public void EnableBuilding(BuildingBase building)
    {
    }

    /// <summary>
    /// Applies one net energy step without clamping; Update does the same calculation itself and
    /// then clamps.
    /// </summary>
    public void EnergyIteration()
    {
        NetEnergyChange = TotalEnergyProduction - TotalEnergyDrain;
        TotalCurrentEnergyLevel += (NetEnergyChange);

    }

    /// <summary>
    /// Resets every Button in the scene to white and clears the selection flag, but leaves the
    /// selected building type as it is.
    /// </summary>
    public void unpressButtons()
    {
        foreach (Button button in FindObjectsOfType<Button>())
        {
            button.GetComponent<Image>().color = Color.white;
        }
        buildingSelected = false;
    }

    /// <summary>
    /// Every create*Button follows the same pattern: clear all buttons, set the type, grey this
    /// button's tagged image and mark a selection as active. The tag has to exist in the scene,
    /// because GetComponent is called on the result of the tag lookup.
    /// </summary>
    public void createMineButton()
    {
        unpressButtons();//make all buttons mundane
        CurrentSelectedBuilding = EnumBuilding.Mine;//select the button we just pressed
        GameObject.FindGameObjectWithTag("MineButton").GetComponent<Image>().color = Color.grey;
        BuildingSelected = true;
    }

    public void createHouseButton()
    {
        unpressButtons();//make all buttons mundane
        CurrentSelectedBuilding = EnumBuilding.House;//select the button we just pressed
        GameObject.FindGameObjectWithTag("houseButton").GetComponent<Image>().color = Color.grey;
        BuildingSelected = true;
    }

    public void createSolarButton()
    {
        unpressButtons();//make all buttons mundane
        CurrentSelectedBuilding = EnumBuilding.SolarPanel;//select the button we just pressed
        GameObject.FindGameObjectWithTag("SolarButton").GetComponent<Image>().color = Color.grey;
        BuildingSelected = true;
    }

    public void createOxygenButton()
    {
        unpressButtons();//make all buttons mundane
        CurrentSelectedBuilding = EnumBuilding.AirStorage;//select the button we just pressed
        GameObject.FindGameObjectWithTag("AirButton").GetComponent<Image>().color = Color.grey;
        BuildingSelected = true;
    }

    public void createBatteryButton()
    {
        unpressButtons();//make all buttons mundane
        CurrentSelectedBuilding = EnumBuilding.Battery;//select the button we just pressed
        GameObject.FindGameObjectWithTag("BatteryButton").GetComponent<Image>().color = Color.grey;
        BuildingSelected = true;
    }

    /// <summary>
    /// Checks energy 1000, oxygen 500 and metal 500 in that order and reports only the first
    /// shortfall. If all three pass, it spends them, adds 1000 progress and loads RocketLaunch once
    /// progress reaches 10000, so ten successful presses launch.
    /// </summary>
    public void buildRocketButton()
    {
        unpressButtons();

        if (totalCurrentEnergyLevel < 1000)
        {
            StartCoroutine("createGenericMessage","Not Enought Energy");
        }else if (totalCurrentOxygenLevel < 500)
        {
            StartCoroutine("createGenericMessage", "Not Enought Oxygen");
        } else if (currentMetal < 500)
        {
            StartCoroutine("createGenericMessage", "Not Enought Metal");
        }//messages
        else
        {
            rocketProgress += 1000;

            totalCurrentEnergyLevel -= 1000;
            totalCurrentOxygenLevel -= 500;
            currentMetal -= 500;

            if(rocketProgress >= rocketTargetValue)
            {
                Debug.Log("launching scene");
                SceneManager.LoadScene("RocketLaunch");
            }
        }
    }

    /// <summary>
    /// Flips the disabled flag of the first building on tileId and returns; with no building there
    /// it does nothing, not even reset the buttons.
    /// </summary>
    public void toggle(int tileId)
    {
        foreach (BuildingBase building in buildingRegistry)
        {
            if (building.tile == tileId)
            {
                if (!building.getDisabled())
                {
                    building.disableBuilding();
                }
                else
                {
                    building.enableBuilding();
                }
                unpressButtons();
                return;
            }
        }
    }

    /// <summary>
    /// If a building already sits on tileId, the call only toggles it, whatever type is selected.
    /// Otherwise it builds the selected type when both resources and space allow, and shows a
    /// message when they do not.
    /// </summary>
    public void buildOrToggle(int tileId)
    {
        foreach(BuildingBase building in buildingRegistry)
        {
            if(building.tile == tileId)
            {
                if (!building.getDisabled())
                {
                    building.disableBuilding();
                } else
                {
                    building.enableBuilding();
                }
                unpressButtons();
                return;
            }
        }

        //If no match is not a match
        if(hasResources() && hasSpace())
        {
            // hasResources also checks energy and oxygen, but only metal is deducted here. For
            // example, a Battery needs 500 metal and 100 energy, spends 500 metal and raises
            // energyCapacity from 2000 to 2500.
            switch (currentSelectedBuilding)
            {
                case EnumBuilding.AirStorage:
                    currentMetal -= 350;
                    oxygenCapacity += 500;//increase the oxygen capacity by 500 with each new air storage built
                    break;
                case EnumBuilding.Battery:
                    currentMetal -= 500;
                    energyCapacity += 500;//same thing with battery storage
                    break;
                case EnumBuilding.House:
                    currentMetal -= 250;
                    buildingLimit += 5;//similar situation, increase the number of buildings by 5 with each house
                    break;
                case EnumBuilding.Mine:
                    currentMetal -= 100;//same thing
                    break;
                case EnumBuilding.SolarPanel:
                    currentMetal -= 500;//same thing
                    break;
                case EnumBuilding.City:
                    break;//Free!
                default:
                    Debug.Log("this shoudl never happen, ned fucked up");
                    break;
            }
        // tileSelector creates the building object, and the result goes straight into the registry
        // without passing through RegisterBuilding.
        BuildingBase placedBuilding = TileSelectorReference.placeObject(tileId, currentSelectedBuilding);
        buildingRegistry.Add(placedBuilding);
        }else
        {
            // If there is space, the lack must be resources; otherwise the limit is full, and
            // houses are the living pods that raise it.
            if (hasSpace()) {
                StartCoroutine("createGenericMessage", "Not Enough Resources");
                unpressButtons();
            }
            else
            {
                StartCoroutine("createGenericMessage", "Not Enough Living Pods");
                unpressButtons();
            }
            return;
        }
        unpressButtons();//return buttons to normal
    }

    /// <summary>
    /// A House is always allowed so the limit can still grow. Other types need fewer registered
    /// buildings than buildingLimit: with a limit of 10, a 10th building fits at count 9 and an
    /// 11th is refused.
    /// </summary>
    private bool hasSpace()
    {
        if (CurrentSelectedBuilding == EnumBuilding.House)
        {
            return true;
        }
        else
        {
            return buildingRegistry.Count < buildingLimit;
        }
    }

    /// <summary>
    /// Thresholds per type: AirStorage needs 350 metal and 350 energy, Battery 500 metal and 100
    /// energy, House 250 each of metal, energy and oxygen, Mine 100 metal and 500 energy,
    /// SolarPanel 500 metal; City is free.
    /// </summary>
    public bool hasResources()
    {
        switch (currentSelectedBuilding)
        {
            case EnumBuilding.AirStorage:
                return (currentMetal >= 350) && (TotalCurrentEnergyLevel >= 350);
            case EnumBuilding.Battery:
                return (currentMetal >= 500) && (TotalCurrentEnergyLevel >= 100);
            case EnumBuilding.City:
                return true;
            case EnumBuilding.House:
                return (currentMetal >= 250) && (TotalCurrentEnergyLevel >= 250) && (totalCurrentOxygenLevel >= 250);
            case EnumBuilding.Mine:
                return (currentMetal >= 100) && (TotalCurrentEnergyLevel >= 500);
            case EnumBuilding.SolarPanel:
                return (currentMetal >= 500);
            default:
                Debug.Log("this shoudl never happen, ned fucked up");
                return false;
        }
    }
}
