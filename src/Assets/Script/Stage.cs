/*
 * Spawns a fixed enemy layout per turn for turns 1 to 13, drawing from the enemy prefab array by
 * indexes 0 to 4. Unlike NomalStage it has no hard flag. Most spawns go through enemyinstans with
 * its -0.5 x shift. Turns 8, 11 and 13 also place enemies directly, rotated 45 degrees and
 * unshifted.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{
    public GameObject[] enemy;

    //オブジェクトの生成
    void enemyinstans(GameObject enemy, float x, float y)//obj生成用関数
    {
        // The -0.5 shift means a 0.5 argument lands at x 0.
        Instantiate(enemy, new Vector3(x - 0.5f, y, 0), Quaternion.identity);//生成した画像の場所を指定している
    }

    //ターンごとに生成するオブジェクトを設定
    public void createstage(int turn)
    {
        if (turn == 1)
        {
            for (float i = 0; i < 5; i++)
            {
                // Five in a row at x -6, -3, 0, 3, 6 after the shift.
                enemyinstans(enemy[0], i * 3f - 5.5f, 0f);
            }
        }
        if (turn == 2)
        {
            for (float i = 0; i < 5; i++)
            {
                enemyinstans(enemy[0], i * 3f - 5.5f, -2f);
                enemyinstans(enemy[0], i * 3f - 5.5f, 2f);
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
                enemyinstans(enemy[1], i * 3f - 5.5f, 0f);
                // Three rows of five at y -3, 0 and 3 on the same columns, with enemy[1] in the
                // middle row.
                enemyinstans(enemy[0], i * 3f - 5.5f, -3f);
                enemyinstans(enemy[0], i * 3f - 5.5f, 3f);
            }
        }
        if (turn == 5)
        {
            for (float i = 0; i < 5; i++)
            {
                enemyinstans(enemy[2], i * 3f - 5.5f, 0f);
            }
        }
        if (turn == 6)
        {
            for (float i = 0; i < 5; i++)
            {
                enemyinstans(enemy[2], i * 3f - 5.5f, 3f);
            }
            for (float i = 0; i < 4; i++)
            {
                // Four at x -4.25, -1.25, 1.75, 4.75, in the gaps of the five above.
                enemyinstans(enemy[2], i * 3f - 3.75f, -3f);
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
                enemyinstans(enemy[1], i * 3f - 3.75f, -3f);
            }
            for (float i = 0; i < 4; i++)
            {
                enemyinstans(enemy[1], i * 3f - 3.75f, 3f);
            }
        }
        if (turn == 8)
        {
            for (int i = 0; i < 5; i++)
            {
                // Direct Instantiate: rotated 45 degrees at x -5, -2, 1, 4, 7, unshifted unlike
                // the rows at y -3 and 3.
                Instantiate(enemy[0], new Vector3(i * 3f - 5, 0, 0), Quaternion.Euler(0, 0, 45));
            }
            for (float i = 0; i < 4; i++)
            {
                enemyinstans(enemy[0], i * 3f - 3.75f, -3f);
            }
            for (float i = 0; i < 4; i++)
            {
                enemyinstans(enemy[0], i * 3f - 3.75f, 3f);
            }
        }
        if (turn == 9)
        {
            for (float i = 0; i < 10; i++)
            {
                // Ten enemy[3] at 1.5 spacing along y 0.
                enemyinstans(enemy[3], i * 1.5f - 6.5f, 0f);
            }
        }
        if (turn == 10)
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
        if (turn == 11)
        {
            for (float i = 0; i < 4; i++)
            {
                // Two rotated groups of four, at x -6 to -1.5 and 2 to 6.5, with two enemy[1] at x
                // -1 and 0.5 between them.
                Instantiate(enemy[2], new Vector3(i * 1.5f - 6f, 0, 0), Quaternion.Euler(0, 0, 45));
                Instantiate(enemy[2], new Vector3(i * 1.5f + 2, 0, 0), Quaternion.Euler(0, 0, 45));
            }
            for (int i = 0; i < 2; i++)
            {
                enemyinstans(enemy[1], i * 1.5f - 0.5f, 0);

            }
        }
        if (turn == 12)
        {
            for (int i = 0; i < 3; i++)
            {
                // Three at x -4.75, 0.25, 5.25 along y 3; turn 13 repeats them at y -3.
                enemyinstans(enemy[4], i * 5f - 4.25f, 3f);

            }
        }
        if (turn == 13)
        {
            for (int i = 0; i < 2; i++)
            {
                // Two rotated enemy[2] at x -3 and 4.5, unshifted.
                Instantiate(enemy[2], new Vector3(i * 7.5f - 3, 0, 0), Quaternion.Euler(0, 0, 45));
            }
            for (int i = 0; i < 3; i++)
            {
                enemyinstans(enemy[4], i * 5f - 4.25f, -3f);

            }
        }
    }
}
