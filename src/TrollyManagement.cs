/*
 * Holds per-level tables and object counters for the carried load. CheckTarget reports failure to
 * the GamePlay component on the same object when too few objects remain. Start must run first: it
 * fetches that component, fills modeOneLoad from the two inspector arrays and replaces
 * levelTarget. The CheckTarget and updateGameStatus calls both run GamePlay.updateStatus, and
 * CheckTarget may also call levelFailed.
 */
using UnityEngine;

public class TrollyManagement : MonoBehaviour {
    GamePlay MainGamePlay;
    public GameObject[] trollyObj;
    [HideInInspector]
    public int totalObjects, totalObjectsLeft, currentObjects;

    [HideInInspector]
    public GameObject objContainer;

    public GameObject[] modeOneCar1Load;
    public GameObject[] modeOneCar2Load;
	
    /// <summary>
    /// Both slots stay null until Start assigns the two inspector arrays.
    /// </summary>
    public GameObject[][] modeOneLoad = new GameObject[2][]; 

    [HideInInspector]
    public float[] levelTarget = new float[] { 50f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, 9f, 1f, 11f, 12f, 13f, 1f, 15f, 16f, 17f, 18f, 19f, 20f };
    [HideInInspector]
    public int[] levelMode = new int[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0,//10
											1,1,1,1,1,1,1,1,1,1};

    /// <summary>
    /// levelMode, levelModeMix, levelPath and Trolly each hold 20 rows, one per level, and rows
    /// differ in length.
    /// </summary>
    public int[][] levelModeMix = new int[][] {	new int[3],
									new int[3],
										new int[3],
										new int[3],
                                        new int[5],
                                        new int[5],
                                        new int[5],
                                        new int[5],
                                        new int[] { 0,0,0,1,1 },                   
										new int[] { 0,0,0,1,1 },
										new int[] { 0,1,1,0,0 },
										new int[] { 0,1,1,0,0 },
										new int[] { 0,0,0,1,1 },
										new int[] { 0,0,0,1,1 },
										new int[] { 0,1,1,1,1 },
										new int[] { 0,1,1,1,1 },
										new int[] { 0,1,1,1,1 },
										new int[] { 0,0,0,1,1,1,1 },
                                        new int[] { 0,1,1,0,0,1,1 },
                                        new int[] { 0,1,1,1,1,1,1,1,1 },
                                        };

    public int[][] levelPath = new int[][] { new int[] { 0, 1, 2 },//1 
                                            new int[] { 3, 4, 5 },//2
											new int[] { 6, 7, 0 },//3
											new int[] { 8, 9, 2 },//4
											new int[] { 6, 5, 4, 3, 2 },//5
											new int[] { 1, 0, 6, 5, 1 },//6
											new int[] { 0, 2, 20,7, 0 },//7
											new int[] { 15,5, 21,3, 15},//8
											new int[] { 16, 22, 4, 7,20 },//9
											new int[] { 17, 22, 12, 21, 5 },//10
											new int[] { 4, 10, 16,15,3 },//11
											new int[] { 17, 9, 7, 9,19 },//12
											new int[] { 10, 17,19,17,16 },//13
											new int[] { 14, 12,20,4,20 },//14
											new int[] { 15, 13, 0, 12, 7, },//15
											new int[] { 7, 8, 16, 8,7 },//16
											new int[] { 6, 20, 0, 11,4 },//17
											new int[] { 18, 19,6,3,6,11,1},//18
											new int[] { 12, 15,7,9,22,20,0},//19
											new int[] { 1,22,3,16,7,13,0},//20
                                                };

    public int[][] Trolly = new int[][] { new int[3],
										  new int[] { 0, 0, 1 },
										  new int[] { 0, 0, 2 },
										  new int[] { 0, 0, 3 },
                                          new int[] { 0, 0,0,0, 1 },
                                          new int[] { 0, 0,2,0,3},
                                          new int[] { 0, 0,3,0,2},
                                          new int[] { 0, 0,3,0,3},
                                          new int[] { 0, 0,0,0,0},
											  new int[] { 0, 1,1,1,1},
											  new int[] { 0, 2,2,2,2},
											  new int[] { 0, 3,3,3,3},
											  new int[] { 0, 3,3,2,2},
											  new int[] { 0, 3,3,4,4},
											  new int[] { 0, 0,0,1,1},
											  new int[] { 0, 1,1,2,2},
											  new int[] { 0, 3,3,4,4},
											  new int[] { 0, 3,3,1,1,2,2},
                                              new int[] { 0, 2,2,2,2,3,3},
                                              new int[] { 0, 1,1,0,0,3,3,4,4},
                                              };


	// Use this for initialization
	void Start () {
        MainGamePlay = GetComponent<GamePlay>();
        modeOneLoad[0] = modeOneCar1Load;
        modeOneLoad[1] = modeOneCar2Load;

        // Entries are read by level number minus one. For example, level 9 reads index 8, a target
        // of 55 percent.
        levelTarget = new float[] { 50f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, 55f, 60f, 65f, 70f, 75f, 80f, 85f, 85f, 90f, 90f, 95f, 100f };

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CheckTarget()
    {
        // Dividing by 100f keeps the maths in floating point, since integer 40 / 100 would give 0.
        // For example, 40 objects on level 9 gives 0.4 * 55 = 22. currentlevel must be 1 to 20, or
        // the index falls outside levelTarget.
        float Target = ((totalObjects / 100f) * levelTarget[MainGamePlay.currentlevel - 1]);
        MainGamePlay.updateStatus();
		// The cast truncates the target, so 22.8 becomes 22. The level fails only when fewer than
		// that many objects are left.
		if((int)Target > totalObjectsLeft)        
        
        {
            MainGamePlay.levelFailed();
        }
    }

	public void updateGameStatus()
	{
		MainGamePlay.updateStatus();
	}
}
