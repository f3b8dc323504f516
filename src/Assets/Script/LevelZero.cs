/*
 * Runs one level by building floor blocks on a grid around the player and spawning enemies on a
 * timed schedule. Each frame, Update first fills any missing blocks in a square around the
 * player's block. It then picks the spawn rate and weighted enemy list for the current game time
 * and spawns an enemy once the interval 3 / enemyRate has passed. Spawned enemies and floating
 * damage labels come from per-type stacks when available. cancelEnemy and CancelDamage push
 * objects back onto those stacks, so later spawns reuse them instead of instantiating new ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelZero : MonoBehaviour
{
    /// <summary>
    /// Generated blocks keyed by grid index (blockX, blockZ), not by world position; blockUpdate
    /// checks this key before generating so Dictionary.Add never sees a duplicate.
    /// </summary>
    public Dictionary<(int, int), GameObject> dicoBlocks = new Dictionary<(int, int), GameObject>();
    public Dictionary<(int, int), GameObject> dicoCells = new Dictionary<(int, int), GameObject>();

    public int levelPositionX;
    public int levelPositionZ;

    /// <summary>
    /// Block extent in cells; world extent is blockSizeX * cellSize, so 8 cells of size 1 give
    /// 8-unit blocks.
    /// </summary>
    public int blockSizeX = 8;
    public int blockSizeZ = 8;
    public int cellSize = 1;

    /// <summary>
    /// Radius, in blocks, of the square kept filled around the player: 2 gives a 5 by 5 area of 25
    /// blocks.
    /// </summary>
    public int blockSearch = 2;

    /// <summary>
    /// Used by enemySpawn as the visible width (X) and depth (Z) around the player; spawn points
    /// sit at 1.3 times half these values.
    /// </summary>
    public float screenSizeX = 22; // attention : valeurs importantes pour spawn des enemies
    public float screenSizeZ = 18;

    public List<GameObject> enemyList;
    /// <summary>
    /// Keyed by Enemy01.indice; Start creates stacks only for keys 0 to 9, so an indice outside
    /// that range makes the dictionary indexer throw.
    /// </summary>
    public Dictionary<int, Stack<GameObject>> enemyFarmStackDico; // contient les GameObject ennemis à réutiliser
    /// <summary>
    /// Spawns per 3 seconds: the interval between regular spawns is 3 / enemyRate seconds, so 6
    /// gives one every 0.5 s.
    /// </summary>
    public float enemyRate;
    /// <summary>
    /// Compared with Unity's Time.time, not MyTime, and only updated when a regular spawn actually
    /// happens.
    /// </summary>
    public float lastEnemyTime;
    public float enemyDistance;

    public Stack<GameObject> damageFarmStack; // contient les GameObject DamageUI à réutiliser
    public GameObject damagePrefab;

    public GameObject blockPrefab;
    public GameObject player;
    public GameObject enemy01;
    public GameObject enemy02;
    public GameObject enemy03;
    public GameObject enemy04;
    public GameObject enemy05;
    public GameObject enemy06;
    public GameObject enemy07;
    public GameObject enemy08;
    public GameObject enemy09;
    public GameObject enemy10; // enemy boss
    /// <summary>
    /// Weights are read cumulatively against a random value in [0, 0.999); the list is cleared and
    /// rebuilt every frame from the current time phase.
    /// </summary>
    public List<(GameObject, float)> possibleEnemies; // contient les ennemis possibles à générer avec leurs chance de spawn
    /// <summary>
    /// Each flag makes its scripted group spawn only once, even though its time window covers many
    /// frames.
    /// </summary>
    public bool miniboss1Spawned;
    public bool miniboss2Spawned;
    public bool miniboss3Spawned;
    public bool miniboss4Spawned;
    public bool miniboss5Spawned;
    public bool miniboss6Spawned;
    public bool bossSpawned; // boss autre
    public bool isLevelFinished;

    public UIManager uiManager;

    private void Awake()
    {
        // Set in Awake so game time is back at 0 before any Start or Update reads it.
        MyTime.SetTime(0); // Le temps de jeu part de 0
    }

    private void Start()
    {
        Debug.Log("Dans LevelZero.Start");
        // Moves the level root to its configured origin; blocks, enemies and damage labels are
        // parented to this transform.
        transform.position = new Vector3(levelPositionX, 0, levelPositionZ);
        dicoBlocks = new Dictionary<(int, int), GameObject>();
        dicoCells = new Dictionary<(int, int), GameObject>();
        enemyList = new List<GameObject>();
        enemyFarmStackDico = new Dictionary<int, Stack<GameObject>>();
        // One empty reuse stack per enemy indice 0 to 9; enemySpawn and cancelEnemy index straight
        // into these.
        for (int i = 0; i < 10; i++)
        {
            enemyFarmStackDico.TryAdd(i, new Stack<GameObject>());
        }
        possibleEnemies = new List<(GameObject, float)>();
        damageFarmStack = new Stack<GameObject>();
    }

    private void Update()
    {
        // Blocks are filled before enemies so the ground around the player exists in the same
        // frame that spawn positions are tested for overlaps.
        blockUpdate();
        enemyUpdate();
    }

    private void generateBlock(int blockX, int blockZ)
    {
        // Grid index times block world size, offset by the level origin: blockX 2 with blockSizeX
        // 8, cellSize 1 and levelPositionX 0 gives X = 16.
        int blockPositionX = levelPositionX + blockX * blockSizeX * cellSize;
        int blockPositionZ = levelPositionZ + blockZ * blockSizeZ * cellSize;
        GameObject block = Instantiate(blockPrefab, new Vector3(blockPositionX, 0, blockPositionZ), Quaternion.identity, transform);
        // A 90 degree turn about X maps the prefab's local Y axis onto world Z, so the next line
        // scales local X and Y to the block's world width and depth.
        block.transform.rotation = Quaternion.Euler(90, 0, 0);
        block.transform.localScale = new Vector3(blockSizeX * cellSize, blockSizeZ * cellSize, 1);
        // Copies the layout values into the Block component so it knows its own size and world
        // position.
        Block res = block.GetComponent<Block>();
        res.blockSizeX = blockSizeX;
        res.blockSizeZ = blockSizeZ;
        res.positionX = blockPositionX;
        res.positionZ = blockPositionZ;
        res.cellSize = cellSize;
        dicoBlocks.Add((blockX, blockZ), block);
    }

    private void blockUpdate()
    {
        // The cast applies before the division, and integer division then drops the remainder: X =
        // 19.7 becomes 19, and 19 / 8 gives block 2.
        int playerBlockX = (int)player.transform.position.x / (blockSizeX * cellSize);
        int playerBlockZ = (int)player.transform.position.z / (blockSizeZ * cellSize);
        // Visits every index from the player's block minus blockSearch to plus blockSearch
        // inclusive on each axis; only missing keys are generated, and blocks out of range stay in
        // place.
        for (int i = playerBlockX - blockSearch; i < playerBlockX + blockSearch + 1; i++)
        {
            for (int j = playerBlockZ - blockSearch; j < playerBlockZ + blockSearch + 1; j++)
            {
                if (!dicoBlocks.ContainsKey((i, j)))
                {
                    generateBlock(i, j);
                }
            }
        }
    }

    private void enemyUpdate()
    {
        // Cleared first so that when the level is finished, or no phase matches, the list stays
        // empty and the weighted pick below spawns nothing.
        possibleEnemies.Clear();
        if (!isLevelFinished)
        {
            // Phases are chosen by nested thresholds in seconds of MyTime game time; each leaf
            // sets enemyRate and adds its (prefab, weight) pairs for this frame.
            float time = MyTime.Time();
            if (time < 16 * 60) // 0 to 16min
            {
                if (time < 6 * 60) // 0 to 6min
                {
                    if (time < 3 * 60) // 0 to 3min
                    {
                        if (time < 1 * 60) // 0 to 1min
                        {
                            // Rate 5 gives a spawn every 0.6 s for the opening seconds, with
                            // enemy01 as the only choice.
                            if (time <= 5.02f)
                            { // Pour les 5 premières secondes
                                enemyRate = 5f;
                                possibleEnemies.Add((enemy01, 1));
                            }
                            else if (time < 30)
                            {
                                enemyRate = 1.5f;
                                possibleEnemies.Add((enemy01, 1));
                            }
                            else // 30s to 1min
                            {
                                enemyRate = 2f;
                                possibleEnemies.Add((enemy01, 0.8f));
                                possibleEnemies.Add((enemy03, 0.2f));
                            }
                        }
                        else // 1min to 3min
                        {
                            if (time < 2 * 60) // 1min to 2min
                            {
                                enemyRate = 3f;
                                possibleEnemies.Add((enemy01, 0.7f));
                                possibleEnemies.Add((enemy02, 0.3f));
                            }
                            else // 2min to 3min
                            {
                                enemyRate = 3f;
                                possibleEnemies.Add((enemy02, 1));
                            }
                        }
                    }
                    else // 3min to 6min
                    {
                        if (time < 5 * 60) // 3min to 5min
                        {
                            if (time < 4 * 60) // 3min to 4min
                            {
                                enemyRate = 4;
                                possibleEnemies.Add((enemy01, 0.3f));
                                possibleEnemies.Add((enemy02, 0.7f));
                            }
                            else // 4min to 5min
                            {
                                enemyRate = 6;
                                possibleEnemies.Add((enemy01, 1));
                            }
                        }
                        else // 5min to 6min
                        {
                            if (time < 5 * 60 + 50) // 5min to 5min50
                            {
                                enemyRate = 6;
                                possibleEnemies.Add((enemy01, 0.7f));
                                possibleEnemies.Add((enemy03, 0.3f));
                                // Spawned immediately at distance 24 with leavesUpgradeItem true,
                                // once per run because of the flag.
                                if (!miniboss1Spawned)
                                {
                                    miniboss1Spawned = true;
                                    enemySpawn(enemy05, 24, true);
                                }
                            }
                            else // 5min50 to 6min
                            {
                                enemyRate = 12;
                                // A weight of 2 exceeds any possible selection value, so every
                                // regular spawn in this window is enemy03.
                                possibleEnemies.Add((enemy03, 2));
                            }
                        }
                    }
                }
                else // 6min to 16min
                {
                    if (time < 10 * 60) // 6min to 10min
                    {
                        if (time < 8 * 60) // 6min to 8min
                        {
                            if (time < 7 * 60) // 6min to 7min
                            {
                                enemyRate = 8;
                                possibleEnemies.Add((enemy01, 0.8f));
                                possibleEnemies.Add((enemy04, 0.2f));
                            }
                            else // 7min to 8min
                            {
                                enemyRate = 10;
                                possibleEnemies.Add((enemy01, 0.6f));
                                possibleEnemies.Add((enemy04, 0.4f));
                            }
                        }
                        else // 8min to 10min
                        {
                            if (time < 9 * 60) // 8min to 9min
                            {
                                enemyRate = 12;
                                possibleEnemies.Add((enemy02, 0.5f));
                                possibleEnemies.Add((enemy04, 0.5f));
                            }
                            else // 9min to 10min
                            {
                                enemyRate = 14;
                                possibleEnemies.Add((enemy04, 0.1f));
                            }
                        }
                    }
                    else // 10min to 16min
                    {
                        if (time < 14 * 60) // 10min to 14min
                        {
                            if (time < 12 * 60) // 10min to 12min
                            {
                                enemyRate = 12;
                                possibleEnemies.Add((enemy01, 0.5f));
                                possibleEnemies.Add((enemy04, 0.5f));
                                // Three enemy05 spawn together; only the last call passes true, so
                                // only one of them leaves an upgrade item.
                                if (!miniboss2Spawned)
                                {
                                    miniboss2Spawned = true;
                                    enemySpawn(enemy05, 24);
                                    enemySpawn(enemy05, 24);
                                    enemySpawn(enemy05, 24, true);
                                }
                            }
                            else // 12min to 14min
                            {
                                enemyRate = 15;
                                possibleEnemies.Add((enemy02, 0.5f));
                                possibleEnemies.Add((enemy04, 0.5f));
                            }
                        }
                        else // 14min to 16min
                        {
                            if (time < 15 * 60) // 14min to 15min
                            {
                                enemyRate = 18;
                                possibleEnemies.Add((enemy04, 0.7f));
                                possibleEnemies.Add((enemy06, 0.3f));
                            }
                            else // 15min to 16min
                            {
                                enemyRate = 20;
                                possibleEnemies.Add((enemy04, 1f));
                                if (!miniboss3Spawned)
                                {
                                    miniboss3Spawned = true;
                                    enemySpawn(enemy07, 24, true);
                                }
                            }
                        }
                    }
                }
            }
            else if (time < 24 * 60) // 16min to 24min
            {
                if (time < 20 * 60) // 16min to 20min
                {
                    if (time < 18 * 60) // 16min to 18min
                    {
                        if (time < 17 * 60) // 16min - 17min
                        {
                            enemyRate = 22;
                            possibleEnemies.Add((enemy04, 0.6f));
                            possibleEnemies.Add((enemy06, 0.39f));
                            // A weight of 0.01 means a selection value from 0.99 up to 0.999 picks
                            // enemy05, roughly one regular spawn in a hundred.
                            possibleEnemies.Add((enemy05, 0.01f));
                        }
                        else // 17min - 18min
                        {
                            enemyRate = 24;
                            possibleEnemies.Add((enemy06, 0.99f));
                            possibleEnemies.Add((enemy05, 0.01f));
                        }
                    }
                    else // 18min to 20min
                    {
                        if (time < 19 * 60) // 18min - 19min
                        {
                            enemyRate = 26;
                            possibleEnemies.Add((enemy04, 0.7f));
                            possibleEnemies.Add((enemy08, 0.29f));
                            possibleEnemies.Add((enemy05, 0.1f));
                        }
                        else // 19min - 20min
                        {
                            enemyRate = 15;
                            possibleEnemies.Add((enemy09, 0.97f));
                            possibleEnemies.Add((enemy05, 0.1f));
                        }
                    }
                }
                else // 20min to 24min
                {
                    if (time < 22 * 60) // 20min to 22min
                    {
                        if (time < 21 * 60) // 20min - 21min
                        {
                            enemyRate = 25;
                            possibleEnemies.Add((enemy09, 0.95f));
                            if (!miniboss4Spawned)
                            {
                                miniboss4Spawned = true;
                                enemySpawn(enemy07, 24);
                                enemySpawn(enemy07, 24);
                                enemySpawn(enemy07, 24, true);
                            }
                        }
                        else // 21min - 22min
                        {
                            enemyRate = 20;
                            possibleEnemies.Add((enemy09, 0.4f));
                            possibleEnemies.Add((enemy06, 0.59f));
                            possibleEnemies.Add((enemy05, 0.01f));
                        }
                    }
                    else // 22min to 24min
                    {
                        if (time < 23 * 60) // 22min - 23min
                        {
                            enemyRate = 25;
                            possibleEnemies.Add((enemy09, 0.5f));
                            possibleEnemies.Add((enemy08, 0.49f));
                            possibleEnemies.Add((enemy05, 0.01f));
                        }
                        else // 23min - 24min
                        {
                            enemyRate = 27;
                            possibleEnemies.Add((enemy09, 0.99f));
                            possibleEnemies.Add((enemy05, 0.01f));
                        }
                    }
                }
            }
            else if (time < 28 * 60) // 24min to 28min
            {
                if (time < 26 * 60) // 24min to 26min
                {
                    if (time < 25 * 60) // 24min - 25min
                    {
                        enemyRate = 30;
                        possibleEnemies.Add((enemy09, 0.39f));
                        possibleEnemies.Add((enemy06, 0.3f));
                        possibleEnemies.Add((enemy08, 0.3f));
                        possibleEnemies.Add((enemy05, 0.01f));
                    }
                    else // 25min - 26min
                    {
                        enemyRate = 28;
                        possibleEnemies.Add((enemy09, 0.99f));
                        possibleEnemies.Add((enemy05, 0.01f));
                        // Seven enemy07 spawn in one frame, each trying up to 100 positions on its
                        // own; only the final one carries the upgrade item.
                        if (!miniboss5Spawned)
                        {
                            miniboss5Spawned = true;
                            enemySpawn(enemy07, 24);
                            enemySpawn(enemy07, 24);
                            enemySpawn(enemy07, 24);
                            enemySpawn(enemy07, 24);
                            enemySpawn(enemy07, 24);
                            enemySpawn(enemy07, 24);
                            enemySpawn(enemy07, 24, true);
                        }
                    }
                }
                else // 26min to 28min
                {
                    if (time < 27 * 60) // 26min - 27min
                    {
                        enemyRate = 35;
                        possibleEnemies.Add((enemy09, 0.98f));
                        possibleEnemies.Add((enemy05, 0.02f));
                    }
                    else // 27min - 28min
                    {
                        enemyRate = 40;
                        possibleEnemies.Add((enemy09, 0.6f));
                        possibleEnemies.Add((enemy06, 0.28f));
                        possibleEnemies.Add((enemy05, 0.015f));
                        possibleEnemies.Add((enemy07, 0.005f));
                    }
                }
            }
            else if (time < 30 * 60) // 28min to 30min
            {
                if (time < 29 * 60) // 28min - 29min
                {
                    enemyRate = 45;
                    possibleEnemies.Add((enemy09, 0.98f));
                    possibleEnemies.Add((enemy05, 0.015f));
                    possibleEnemies.Add((enemy07, 0.005f));
                }
                else // 29min - 30min
                {
                    enemyRate = 50;
                    possibleEnemies.Add((enemy09, 0.98f));
                    possibleEnemies.Add((enemy05, 0.02f));
                    possibleEnemies.Add((enemy07, 0.01f));
                }
            }
            else if (time >= 1800.1f) // Après 30min
            {
                if (!bossSpawned)
                {
                    miniboss1Spawned = true;
                    enemySpawn(enemy10, 12, true); // Boss (mini-boss en fait)
                    bossSpawned = true;
                }
            }
        }

        // Interval check against real Time.time: with enemyRate 20 a spawn is allowed 0.15 s after
        // the last one.
        if (Time.time > lastEnemyTime + 3 / enemyRate)
        {
            // Cumulative pick: with weights 0.8 and 0.2, a selection of 0.85 fails 0.85 < 0.8, the
            // threshold becomes 0.8, and 0.85 < 1.0 picks the second entry.
            float selection = UnityEngine.Random.Range(0f, 0.999f);
            float seuil = 0f;
            for (int i = 0; i < possibleEnemies.Count; i++)
            {
                if (selection < seuil + possibleEnemies[i].Item2)
                {
                    enemySpawn(possibleEnemies[i].Item1, enemyDistance);
                    // Updated only when an entry is picked, so if the weights never exceed the
                    // selection, the next frame tries again at once.
                    lastEnemyTime = Time.time;
                    break;
                }
                seuil += possibleEnemies[i].Item2;
            }
        }
    }

    private void enemySpawn(GameObject enemy, float distance)
    {
        enemySpawn(enemy, distance, false);
    }

    // Spawn l'ennemi sur la bordure de la caméra
    private void enemySpawn(GameObject enemy, float distance, bool leavesUpgradeItem)
    {
        // Check si la position d'apparition de l'ennemi est correct (dans le décor et éloigner des autres ennemis)
        Vector3 spawnPosition = new Vector3();
        bool positionFound = false;
        // Up to 100 random edge points are tried; if every one overlaps a collider, the method
        // ends without spawning and without any signal to the caller.
        for (int f = 0; f < 100; f++)
        {
            Vector2 direction = new Vector2();
            // choice in [0, 100) picks the edge: below 32 top, 32 to 50 right, 50 to 82 bottom,
            // and 82 up to 100 left.
            float choice = UnityEngine.Random.Range(0f, 100f); // En eurosalon, répartition des ennemie en surnombre -> bords du haut du bas à 32% et les bords right et left à 18%
            if (choice < 82)
            {
                if (choice < 32)
                { // Apparition de l'ennemi en haut
                    // choice 0 gives 1.3 * -11 = -14.3 and choice 32 gives 1.3 * 11 = 14.3 with
                    // screenSizeX 22, so the top edge is covered end to end at Z = 11.7.
                    direction.x = 1.3f * (-screenSizeX / 2 + choice * screenSizeX / 32);
                    direction.y = 1.3f * screenSizeZ / 2;
                    spawnPosition = player.transform.position + new Vector3(direction.x, 0, direction.y);
                }
                else if (choice < 50)
                { // Apparition de l'ennemi à droite
                    direction.x = 1.3f * screenSizeX / 2;
                    // choice - 32 runs from 0 to 18, so with screenSizeZ 18, Z goes from 1.3 * -9
                    // = -11.7 to 11.7 along the right edge at X = 14.3.
                    direction.y = 1.3f * (-screenSizeZ / 2 + choice - 32);
                    spawnPosition = player.transform.position + new Vector3(direction.x, 0, direction.y);
                }
                else // Apparition de l'ennemi en bas
                {
                    // Shifting choice by 50 reuses the top-edge formula, so the bottom edge spans
                    // -14.3 to 14.3 at Z = -11.7.
                    direction.x = 1.3f * (-screenSizeX / 2 + (choice - 50) * screenSizeX / 32);
                    direction.y = -1.3f * screenSizeZ / 2;
                    spawnPosition = player.transform.position + new Vector3(direction.x, 0, direction.y);
                }
            }
            else
            {
                if (choice <= 100)
                {  // Apparition de l'ennemi à gauche
                    direction.x = -1.3f * screenSizeX / 2;
                    // Same span as the right edge, using choice - 82 over 0 to 18, mirrored to X =
                    // -14.3.
                    direction.y = 1.3f * (-screenSizeZ / 2 + choice - 82);
                    spawnPosition = player.transform.position + new Vector3(direction.x, 0, direction.y);
                }
            }
            Collider[] hitColliders = new Collider[10];
            // Radius-1 overlap test at the candidate point; any hit, up to the buffer's 10
            // entries, rejects the point and the loop tries another.
            int colliders = Physics.OverlapSphereNonAlloc(spawnPosition, 1, hitColliders); // Pour éviter que les ennemis apparaissent dans des obstacles
            if (colliders == 0)
            {
                positionFound = true;
                break;
            }
        }

        if (positionFound)
        {
            GameObject enemyObject;
            // The prefab's Enemy01.indice selects the reuse stack, so every spawnable prefab needs
            // an Enemy01 component.
            int enemyIndice = enemy.GetComponent<Enemy01>().indice;
            if (enemyFarmStackDico[enemyIndice].Count < 1)
            {
                // A new instance is made only when that type's stack is empty; it is parented
                // under the level root.
                enemyObject = Instantiate(enemy, spawnPosition, Quaternion.identity, transform);
            }
            else
            {
                enemyObject = enemyFarmStackDico[enemyIndice].Pop();
                enemyObject.transform.position = spawnPosition;
                // A reused enemy gets its material reset from enemyMaterial and is reactivated
                // only after it has been moved, so it never appears at its old position.
                enemyObject.GetComponent<Renderer>().material = enemyObject.GetComponent<Enemy01>().enemyMaterial;
                enemyObject.SetActive(true);
            }
            // Set on both new and reused objects, so a pooled enemy does not keep the flag from
            // its previous life.
            enemyObject.GetComponent<Enemy01>().leavesUpgradeItem = leavesUpgradeItem;
            // enemyList holds only active enemies; cancelEnemy removes entries again.
            enemyList.Add(enemyObject);
        }
    }

    /// <summary>
    /// Returns an enemy to the reuse stack picked by its first Enemy01 component's indice, undoing
    /// what enemySpawn did; the object is deactivated before it becomes available for reuse.
    /// </summary>
    public void cancelEnemy(GameObject go)
    {
        go.SetActive(false);
        enemyList.Remove(go);
        enemyFarmStackDico[go.GetComponents<Enemy01>()[0].indice].Push(go);
    }

    /// <summary>
    /// Spawn le DamageUI au-dessus de l'ennemi
    /// </summary>
    public void DamageSpawn(GameObject enemy, float effectiveDamage)
    {
        GameObject damageObject;
        // Placed 0.5 units above the top of the enemy's renderer bounds, at the enemy's X and Z.
        Vector3 spawnPosition = new Vector3(enemy.transform.position.x, enemy.GetComponent<Renderer>().bounds.max.y + 0.5f, enemy.transform.position.z);
        if (damageFarmStack.Count < 1)
        {
            // New labels are turned 90 degrees about X; reused ones keep the rotation they already
            // have.
            damageObject = Instantiate(damagePrefab, spawnPosition, Quaternion.Euler(90, 0, 0), transform);
        }
        else
        {
            damageObject = damageFarmStack.Pop();
            damageObject.transform.position = spawnPosition;
            damageObject.SetActive(true);
        }
        // The value is applied on both paths, so a reused label shows the new damage.
        damageObject.GetComponent<DamageUI>().SetDamage(effectiveDamage);
    }
    /// <summary>
    /// Counterpart to DamageSpawn: the label is hidden and stacked for the next DamageSpawn to pop
    /// and reactivate.
    /// </summary>
    public void CancelDamage(GameObject go)
    {
        go.SetActive(false);
        damageFarmStack.Push(go);
    }

}
