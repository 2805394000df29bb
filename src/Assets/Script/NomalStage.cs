/*
 * Spawns each turn's enemy layout for GameManager. createstage picks a fixed pattern for the given
 * turn from the enemy prefab array, using one set when hard is false and another when it is true.
 * Most placements go through enemyinstans, which shifts x by -0.5, while hard turn 4 calls
 * Instantiate directly with no shift. Turn 11 in both sets spawns two enemies at the centre plus
 * text objects, and turn 10 spawns nothing.
 */
using UnityEngine;

public class NomalStage : MonoBehaviour {

    /// <summary>
    /// Prefabs are chosen by fixed index. The normal set uses 0 to 5 and the hard set uses 0 to 4
    /// and 6 to 11, so hard play needs at least 12 entries.
    /// </summary>
    public GameObject[] enemy;
    public GameObject text;
    public GameObject bosstext;
    public Canvas canvas;

    
    /// <summary>
    /// Selects which of the two layout sets createstage builds.
    /// </summary>
    public bool hard;

    //オブジェクトの生成
    void enemyinstans(GameObject enemy, float x, float y)//obj生成用関数
    {
        // Arguments are given half a unit right of the final x, e.g. 0.5 lands at 0.
        Instantiate(enemy, new Vector3(x - 0.5f, y, 0), Quaternion.identity);//生成した画像の場所を指定している
    }

    //ターンごとに生成するオブジェクトを設定
    public void createstage(int turn)
    {
        if (!hard)
        {
            if (turn == 0)
            {
                for (float i = 0; i < 5; i++)
                {
                    // Five in a row: i*3-5.5, then the -0.5 shift, gives x -6, -3, 0, 3, 6.
                    enemyinstans(enemy[0], i * 3f - 5.5f, 0f);
                }
            }
            if (turn == 1)
            {
                for (float i = 0; i < 5; i++)
                {
                    enemyinstans(enemy[0], i * 3f - 5.5f, 0f);
                }
                // Turn 1 adds rows of four at y -3 and 3, between the five columns, at x -4.25,
                // -1.25, 1.75, 4.75.
                for (float i = 0; i < 4; i++)
                {
                    enemyinstans(enemy[0], i * 3f - 3.75f, -3f);
                }
                for (float i = 0; i < 4; i++)
                {
                    enemyinstans(enemy[0], i * 3f - 3.75f, 3f);
                }
            }
            if (turn == 2)
            {
                for (float i = 0; i < 5; i++)
                {
                    // Two rows of five at y -2 and 2, on the same columns as turn 0.
                    enemyinstans(enemy[1], i * 3f - 5.5f, -2f);
                    enemyinstans(enemy[1], i * 3f - 5.5f, 2f);
                }
            }
            if (turn == 3)
            {
                for (float i = 0; i < 10; i++)
                {
                    // Ten at 1.5 spacing, x from -7 to 6.5.
                    enemyinstans(enemy[1], i * 1.5f - 6.5f, 0f);
                }
            }
            if (turn == 4)
            {
                for (float i = 0; i < 5; i++)
                {
                    enemyinstans(enemy[2], i * 3f - 5.5f, 0f);
                }
            }
            if (turn == 5)
            {
                for (float i = 0; i < 5; i++)
                {
                    // A row of five at y 3 over a row of four at y -3, placed in the gaps.
                    enemyinstans(enemy[2], i * 3f - 5.5f, 3f);
                }
                for (float i = 0; i < 4; i++)
                {
                    enemyinstans(enemy[2], i * 3f - 3.75f, -3f);
                }
            }
            if (turn == 6)
            {
                for (float i = 0; i < 10; i++)
                {
                    enemyinstans(enemy[3], i * 1.5f - 6.5f, 0f);
                }
            }
            if (turn == 7)
            {
                for (float i = 0; i < 5; i++)
                {
                    enemyinstans(enemy[2], i * 3f - 5.5f, 0f);
                }
                for (float i = 0; i < 4; i++)
                {
                    enemyinstans(enemy[3], i * 3f - 3.75f, -3f);
                }
                for (float i = 0; i < 4; i++)
                {
                    enemyinstans(enemy[3], i * 3f - 3.75f, 3f);
                }
            }
            if (turn == 8)
            {
                for (int i=0;i<3;i++)
                {
                    // Three spaced by 5, at x -4.75, 0.25, 5.25.
                    enemyinstans(enemy[4], i * 5f - 4.25f, 3f);
                }
            }
            if (turn == 9)
            {
                for (int i=0;i<3;i++)
                {
                    enemyinstans(enemy[4], i * 5f - 4.25f, -3f);
                }
                for (int i=0;i<2;i++)
                {
                    // Spacing 7.32 gives x -3.66 and 3.66 at y 1.
                    enemyinstans(enemy[4], i * (5f + 2.32f)-3.16f, 1f);
                }
            }
            if (turn == 11)
            {
                // Both boss-turn enemies start at the same point, x 0 after the shift.
                enemyinstans(enemy[5], 0.5f, 0);
                enemyinstans(enemy[4], 0.5f, 0);
                // text goes under the canvas at pixel-like positions, while bosstext is placed
                // with no parent at (960, 240) in world space.
                Instantiate(text, new Vector3(960, 840, 0), Quaternion.identity, canvas.transform);
                Instantiate(text, new Vector3(960, 240, 0), Quaternion.identity, canvas.transform);
                Instantiate(bosstext, new Vector3(960, 240, 0), Quaternion.identity);
            }
        }
        if(hard)
        {
            if (turn == 0)
            {
                for (float i = 0; i < 3; i++)
                {
                    for (float j = 0; j < 10; j++)
                    {
                        // Three rows at y 0, 1.5 and 3, each of ten at x -7 to 6.5.
                        enemyinstans(enemy[0], j * 1.5f - 6.5f, i * 1.5f);
                    }
                }
            }
            if (turn == 1)
            {
                for (float i = 0; i < 4; i++)
                {
                    // Two groups of four, at x -7 to -2.5 and 2 to 6.5, with two enemy[1] at -1
                    // and 0.5 between them.
                    enemyinstans(enemy[2], i * 1.5f - 6.5f, -2f);
                    enemyinstans(enemy[2], i * 1.5f + 2.5f, -2f);
                }
                for (float i = 0; i < 2; i++)
                {
                    enemyinstans(enemy[1], i * 1.5f - 0.5f, -2f);
                }
            }
            if (turn == 2)
            {
                for (float i = 0; i < 10; i++)
                {
                    for (float j = 0; j < 2; j++)
                    {
                        // Ten columns by two rows at y 0 and 1.5.
                        enemyinstans(enemy[3], i * 1.5f - 6.5f, j * 1.5f);
                    }
                }
            }
            if (turn == 3)
            {
                for (float i = 0; i < 10; i++)
                {
                    enemyinstans(enemy[6], i * 1.5f - 6.5f, 0f);
                }
            }
            if (turn == 4)
            {
                // Direct Instantiate, so no shift: enemy[4] at x 4 and -4, and enemy[7] at x -2,
                // 0, 2.
                Instantiate(enemy[4], new Vector3(4f, 0, 0), Quaternion.identity);
                Instantiate(enemy[4], new Vector3(-4f, 0, 0), Quaternion.identity);
                for (float i = 0; i < 3; i++)
                {
                    Instantiate(enemy[7], new Vector3(i * 2-2, 0, 0), Quaternion.identity);
                }
            }
            if (turn == 5)
            {
                for (int i=0;i<3;i++)
                {
                    // Three at x -4.75, 0.25, 5.25 along y -3.
                    enemyinstans(enemy[8], i * 5f - 4.25f, -3f);
                }
            }
            if(turn == 6)
            {
                for (float i = 0; i < 6; i++)
                {
                    // i % 3 != 1 skips i 1 and 4, leaving x -6.5, -1.7, 0.7, 5.5.
                    if (i % 3 != 1)
                    {
                        enemyinstans(enemy[7], i * 2.4f - 6f, 0);
                    }
                }
                Instantiate(enemy[8], new Vector3(4f, 3f, 0), Quaternion.identity);
                Instantiate(enemy[8], new Vector3(-4f, 3f, 0), Quaternion.identity);
            }
            if (turn == 7)
            {
                for (float i = 0; i < 6; i++)
                {
                    // Row y 0 takes enemy[7] at i 1 and 4, and row y -2.4 takes it at i 2 and 5;
                    // every other slot gets enemy[6].
                    if(i%3 == 1 )
                    {
                        enemyinstans(enemy[7], i * 2.4f - 6f, 0);
                    }
                    else
                    {
                        enemyinstans(enemy[6], i * 2.4f - 6f, 0);
                    }
                    if (i % 3 == 2)
                    {
                        enemyinstans(enemy[7], i * 2.4f - 6f, -2.4f);
                    }
                    else
                    {
                        enemyinstans(enemy[6], i * 2.4f - 6f, -2.4f);
                    }
                }
            }
            if (turn == 8)
            {
                for (float i = 0; i < 6; i++)
                {
                    // Rows at y 0, 2.4 and 4.8; the top row leaves out i 1 and 4 as in turn 6.
                    enemyinstans(enemy[9], i * 2.4f - 6f, 0);
                    enemyinstans(enemy[10], i * 2.4f - 6f ,2.4f);
                    if (i % 3 != 1)
                    {
                        enemyinstans(enemy[7], i * 2.4f - 6f, 2.4f+2.4f);
                    }
                }
            }
            if (turn == 9)
            {
                for (float i = 0; i < 10; i++)
                {
                    // A row of ten at y 0 plus three enemy[8] at y -3.
                    enemyinstans(enemy[6], i * 1.5f - 6.5f, 0);
                }
                for (int i = 0; i < 3; i++)
                {
                    enemyinstans(enemy[8], i * 5f - 4.25f, -3f);
                }
            }
            if (turn == 11)
            {
                // Same boss setup as the normal set, but with enemy[11] and enemy[8].
                enemyinstans(enemy[11], 0.5f, 0);
                enemyinstans(enemy[8], 0.5f, 0);
                Instantiate(text, new Vector3(960, 840, 0), Quaternion.identity, canvas.transform);
                Instantiate(text, new Vector3(960, 240, 0), Quaternion.identity, canvas.transform);
                Instantiate(bosstext, new Vector3(960, 240, 0), Quaternion.identity);
            }
        }
    }
}
