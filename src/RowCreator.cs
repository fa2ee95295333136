/*
 * Runs the wave loop. Start restores the wave from the Checkpoint preference, pools the enemy
 * ships, starts meteors and fighter launches for late waves and builds the first wave; each
 * DecreaseCount call takes one from ShipsCount and, at zero, advances WaveCounter and builds the
 * next wave. A wave is a boss plus ships on every tenth wave, a single elemental when the
 * percentage roll succeeds, or rows of pooled ships. WaveCounter and ChoiceForProbability are
 * static, so other classes read them without a reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class RowCreator : MonoBehaviour {
    public int ShipsInLine;
    public int Rows;
    public GameObject ship;
    public int AmountOfShips;
    private float StartPointHorizontal;
    private float DistanseHoriz;
    public float StartPointVertical;
    public float DistanseVert;
    private Vector3 WorldWidth;
    private List<GameObject> ships = new List<GameObject>();
    public int ShipsCount;
    public static int WaveCounter=1;
    public GameObject LevelCanvas;
    private Text LevelCanvasText;
    private Animator LevelCanvasAnimator;
    public GameObject[] Bosses;
    private EventGenerator thisEvent;
    public static int ChoiceForProbability;
    public GameObject RightFighter;
    public GameObject LeftFighter;
    public GameObject Elemental;
    /// <summary>
    /// Read once in Start and never changed here, so every threshold check below uses the starting
    /// value even after MainGameManager.probability changes.
    /// </summary>
    float probability;
	// Use this for initialization
	void Start () {

        probability = PlayerPrefs.GetFloat("probability");
        ChoiceForProbability = PlayerPrefs.GetInt("FormulaNum");
        thisEvent = GetComponent<EventGenerator>();
        if (PlayerPrefs.HasKey("Checkpoint"))
        {
            WaveCounter = PlayerPrefs.GetInt("Checkpoint");
            Debug.Log(WaveCounter);
            // Rows follows the wave's last digit: checkpoint 23 starts with 3 rows; a multiple of
            // 10 gives 0, but the boss branch below resets it to 3.
            Rows = WaveCounter % 10;

        }
        else
        {
            PlayerPrefs.SetInt("Checkpoint",1);
            WaveCounter = PlayerPrefs.GetInt("Checkpoint");
        }
        if(WaveCounter >= 15)
        {
            thisEvent.LaunchMeteors();
        }
        // Starting past wave 5 or 11 means the exact-wave triggers in CreateShips will not fire,
        // so the fighter loops are started here instead.
        if(WaveCounter > 5)
        {
            RightFighter.GetComponent<FightersContainer>().StartCoroutine("LaunchFighters");
        }
        if(WaveCounter > 11)
        {
            LeftFighter.GetComponent<FightersContainer>().StartCoroutine("LaunchFighters");
        }
        // transform.position is treated as a screen point; only WorldWidth.x is used, as the
        // horizontal edge for the row layout.
        WorldWidth = Camera.main.ScreenToWorldPoint(transform.position);
        for(int i = 0;i < AmountOfShips; i++)
        {
            GameObject newShip = Instantiate(ship) as GameObject;
            newShip.transform.parent = transform;
            newShip.SetActive(false);
            ships.Add(newShip);
        }
        LevelCanvasText = LevelCanvas.GetComponent<Text>();
        LevelCanvasAnimator = LevelCanvas.GetComponent<Animator>();
        LevelCanvasText.text = "Wave " + WaveCounter;
        LevelCanvasAnimator.Play("NewLevel");
        if(WaveCounter % 10 == 0)
        {
            Rows = 3;
            CreateBoss();
            CreateShips();
        }
        else
        {
            // Roll from 0 to 99 against the stored probability, as a percentage, to choose an
            // elemental instead of rows of ships.
            int Choice = Random.Range(0,100);
            // This reads the preference directly, not MainGameManager.probability, so increases
            // made there affect the roll only if they are saved under that key.
            if(Choice < PlayerPrefs.GetFloat("probability") * 100)
            {
                CreateElemental();
            }
            else
            {
                CreateShips();

            }
            
        }
        // Formula 2 raises the probability on a timer; formulas 0 and 1 do so in DecreaseCount,
        // per enemy and per wave.
        if(ChoiceForProbability == 2)
        {
            if (probability >= 0.2f)
            {
                StartCoroutine("TimerForTwoMinutes");
            }
        }
    }
    private IEnumerator TimerForTwoMinutes()
    {
        // Adds 0.005 every 120 seconds, for example 0.025 after ten minutes.
        yield return new WaitForSeconds(2*60);
        MainGameManager.probability += 0.005f;
        StartCoroutine("TimerForTwoMinutes");
    }
    public void CreateShips()
    {
        // Waves that are multiples of 11 get a single row; Rows keeps that value, and
        // DecreaseCount only adds one to it per wave.
        if (WaveCounter % 11 == 0)
        {
            Rows = 1;
        }

        // Achievements, the fighter starts and the wave-31 probability bump happen only here, so a
        // wave that spawns an elemental skips them.
        if (WaveCounter == 5)
        {
            GoogleAuth.PostAchievment(0);
        }
        if (WaveCounter == 15)
        {
            GoogleAuth.PostAchievment(1);
        }
        if (WaveCounter == 30)
        {
            GoogleAuth.PostAchievment(4);
        }
        if (WaveCounter == 50)
        {
            GoogleAuth.PostAchievment(3);
        }
        if (WaveCounter == 5)
        {
            RightFighter.GetComponent<FightersContainer>().StartCoroutine("LaunchFighters");
        }
        if (WaveCounter == 11)
        {
            LeftFighter.GetComponent<FightersContainer>().StartCoroutine("LaunchFighters");
        }
        if(WaveCounter == 31 && probability < 0.2f)
        {
            MainGameManager.probability += 0.2f;
        }
        // The first row always starts at height 1.3, whatever the inspector value; each further
        // row is DistanseVert higher.
        StartPointVertical = 1.3f;
        for(int j = 0;j < Rows;j++)
        {
            ShipsInLine = Random.Range(5, 8);
            // With WorldWidth.x = -3 and 6 ships, spacing is 6 / 6 - 0.2 = 0.8 and the first x is
            // -3 + 0.4 + 0.6 = -2, so the ships sit from -2 to 2.
            DistanseHoriz = (Mathf.Abs(WorldWidth.x * 2) / ShipsInLine) - 0.2f;
            StartPointHorizontal = WorldWidth.x + ((DistanseHoriz / 2) + 0.2f * ShipsInLine / 2);
            // The type passed to SetShip widens with the wave: only 0 before wave 7, 0 or 1 up to
            // wave 14, then 0 to 2, chosen once per row.
            if(WaveCounter < 7)
            {
                for(int i = 0;i < ShipsInLine ;i++)
                {
                    SetShip(new Vector3(StartPointHorizontal + DistanseHoriz * i,StartPointVertical + DistanseVert * j, -3),0);
                    // ShipsCount rises once per requested position; DecreaseCount must bring this
                    // total back to zero.
                    ShipsCount++;
                }
            }
            else if(WaveCounter >= 7 && WaveCounter < 15)
            {
                switch(Random.Range(0,2))
                {
                    case 0:
                        for (int i = 0; i < ShipsInLine; i++)
                        {
                            SetShip(new Vector3(StartPointHorizontal + DistanseHoriz * i, StartPointVertical + DistanseVert * j, -3),0);
                            ShipsCount++;
                        }
                        break;
                    case 1:
                        for (int i = 0; i < ShipsInLine; i++)
                        {
                            SetShip(new Vector3(StartPointHorizontal + DistanseHoriz * i, StartPointVertical + DistanseVert * j, -3),1);
                            ShipsCount++;
                        }
                        break;
                }
            }
            else if(WaveCounter >= 15)
            {
                switch(Random.Range(0,3))
                {
                    case 0:
                        for (int i = 0; i < ShipsInLine; i++)
                        {
                            SetShip(new Vector3(StartPointHorizontal + DistanseHoriz * i, StartPointVertical + DistanseVert * j, -3),0);
                            ShipsCount++;
                        }
                        break;
                    case 1:
                        for (int i = 0; i < ShipsInLine; i++)
                        {
                            SetShip(new Vector3(StartPointHorizontal + DistanseHoriz * i, StartPointVertical + DistanseVert * j, -3),1);
                            ShipsCount++;
                        }
                        break;
                    case 2:
                        for (int i = 0; i < ShipsInLine; i++)
                        {
                            SetShip(new Vector3(StartPointHorizontal + DistanseHoriz * i, StartPointVertical + DistanseVert * j, -3),2);
                            ShipsCount++;
                        }
                        break;

                }
            }
        }
    }
    /// <summary>
    /// Under formula 0 each call also adds 0.001 to MainGameManager.probability when the starting
    /// probability is at least 0.2.
    /// </summary>
    public void DecreaseCount()
    {
        ShipsCount--;
        if (ChoiceForProbability == 0)
        {
            if (probability >= 0.2f)
            {
                MainGameManager.probability += 0.001f;
            }
        }
        
        // Only an exact zero ends the wave; Rows then grows by one, so each ordinary wave adds a
        // row.
        if(ShipsCount == 0)
        {
          
            Rows++;
            WaveCounter++;
            if (WaveCounter == 15)
            {
                GoogleAuth.PostAchievment(2);
                thisEvent.LaunchMeteors();
            }
            // Boss waves rescale enemy shot damage from the already advanced wave, so wave 20
            // gives 2.5, before spawning the boss and ships.
            if(WaveCounter % 10  == 0)
            {
                Rows = 3;
                GetComponent<BulletsContainer>().ChangeDamage();
                CreateBoss();
                CreateShips();
            }
            else
            {
                int Choice = Random.Range(0, 100);
                if (Choice < PlayerPrefs.GetFloat("probability") * 100)
                {
                    CreateElemental();
                }
                else
                {
                    CreateShips();

                }
                
                if(ChoiceForProbability == 1)
                {
                    if (probability >= 0.2f)

                    {
                        MainGameManager.probability += 0.002f;
                    }
                }
            }
            LevelCanvasText.text = "Wave " + WaveCounter;
            LevelCanvasAnimator.Play("NewLevel");
        }
    }
    /// <summary>
    /// The boss adds one to ShipsCount, so the wave cannot end until it too has been counted down.
    /// </summary>
    public void CreateBoss()
    {
        GameObject boss = Instantiate(Bosses[Random.Range(0,Bosses.Length)]) as GameObject;
        boss.transform.parent = transform;
        ShipsCount++;
    }
    public void CreateElemental()
    {
        GameObject elemental = Instantiate(Elemental) as GameObject;
        elemental.transform.parent = transform;
    }
    /// <summary>
    /// Takes the first inactive pooled ship, activates it, sets its type and moves it to Pos; when
    /// every ship is active the request is dropped.
    /// </summary>
    public void SetShip(Vector3 Pos,int type)
    {
        for (int j = 0;j < ships.Count; j++)
        {
            if (!ships[j].activeInHierarchy)
            {
                ships[j].SetActive(true);
                ships[j].GetComponent<EnemyPrefers>().SetUpShip(type);
                ships[j].transform.position = Pos;
                break;
            }
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
