/*
 * Drives the stacking game. Each press clones the current hat shape into a red hat under the stack
 * parent. A clone more than 0.05 wider than the previous one gets a collision script instead of
 * being counted. When that clone hits a tagged hat, Update outlines the stack and scrolls the
 * camera down to y 1. It then swaps the player sprite and, after half a second, freezes time and
 * raises the game-over flag that the UI polls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WY_MakeHat : MonoBehaviour
{
    public GameObject Hat;//帽子起始
    public GameObject HatCircle;//帽子孩子
    public GameObject Lin;//红线
    private LineRenderer Line, Line2;
    public GameObject Camera;//摄像机
    public Button btn;
    public Text txt;
    [HideInInspector]
    public int layer; //图层
    private Vector3 left1;//左红线接帽子
    private Vector3 left2;
    private Vector3 right1;//右红线接帽子
    private Vector3 right2;
    /// <summary>
    /// A value of 0 means no hat has been placed yet.
    /// </summary>
    float l_sx;//上个帽子的x值
    [HideInInspector]
    public bool isGameOver; //游戏结束
    [HideInInspector]
    public float s_y;
    public Sprite sp,spr1,spr2;//红色帽子,图片，玩家图片
    [HideInInspector]
    public bool camMove;
    public GameObject Player;
    SpriteRenderer spr;
    float speed = 3.5f;
    int count;
    // Use this for initialization
    void Start()
    {
        isGameOver = false;
        camMove = false;
        l_sx = 0f;
        Line = GetComponent<LineRenderer>();
        Line2 = Lin.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // isPeng is only reset in CloneCollision.Start, so once it is set this branch runs on
        // every later frame.
        if (CloneCollision.isPeng)
        {
            ChangeColor();
            camMove = true;
        }
        if (camMove)
        {
            // The camera scrolls down at 3.5 units per second until y is 1 or less.
            if (Camera.transform.position.y > 1)
            {
                Camera.transform.Translate(Vector3.down * speed * Time.deltaTime);
            }
            else
            {
                StartCoroutine(Wait());
                Player.GetComponent<SpriteRenderer>().sprite = spr2;
                camMove = false;
            }

        }
    }
    //创建一个帽子从Hat帽子里生成形状、大小一样

    public void DownButton()
    {
        // The hat's current width sets the clone's width and decides the outcome below.
        float x = Hat.transform.localScale.x;//获取帽子x的大小
        s_y = Hat.transform.localScale.y;
        //生成帽子
        GameObject Hat_R = Pool.Instance.MakeCoin("WY_RedHat");
        Hat_R.transform.position = Hat.transform.position;
        Hat_R.transform.localScale = new Vector3(x, s_y, Hat_R.transform.localScale.z);
        // The sorting order rises with layer, so each new hat draws over the earlier ones.
        Hat_R.GetComponent<SpriteRenderer>().sortingOrder = layer + 6;
        Hat_R.transform.parent = HatCircle.transform; //克隆体变成亲孩子
        btn.GetComponent<Button>().enabled = false;
        // The first hat is accepted at any width, and its width becomes the reference.
        if (l_sx == 0 )
        {
            layer++;
            l_sx = x;
            StartCoroutine(Wait3());
        }
        else if (x - l_sx > 0.05)//低于一个像素
        {
            btn.GetComponent<Button>().enabled = false;
            Hat_R.AddComponent<CloneCollision>();
        }
        else
        {
            l_sx = x;
            layer++;
            StartCoroutine(Wait3());
        }
        // The score text grows only on accepted hats.
        txt.text = "分数：" + layer;
    }

    IEnumerator Wait()
    {
       
        yield return new WaitForSeconds(0.5f);
        // Time scale 0 stops WaitForSeconds timers; Wait2 waits in real time, so it still advances
        // afterwards.
        Time.timeScale = 0;
        isGameOver = true;
    }
    /// <summary>
    /// Draws two vertical black lines at x = ±1.7 × the hit hat's width. They span from one height
    /// below its centre to three heights above it. For example, width 1, y 5 and height 0.5 put the
    /// left line at x -1.7, from y 4.5 to 6.5.
    /// </summary>
    void ChangeColor()
    {
        left1 = new Vector3(CloneCollision.sca.x * -1.7f, CloneCollision.pos.y-CloneCollision.sca.y, -1);
        left2 = new Vector3(CloneCollision.sca.x * -1.7f, CloneCollision.pos.y+CloneCollision.sca.y*3, -1);
        right1 = new Vector3(CloneCollision.sca.x * 1.7f, CloneCollision.pos.y-CloneCollision.sca.y, -1);
        right2 = new Vector3(CloneCollision.sca.x * 1.7f, CloneCollision.pos.y+CloneCollision.sca.y*3, -1);
        GameObject redUI_L = Pool.Instance.MakeCoin("L_Pen");
        // Each pen sits 1.5 units further out than the bottom of its line.
        redUI_L.transform.position = left1 + new Vector3(-1.5f, 0, 0);
        GameObject redUI_R = Pool.Instance.MakeCoin("R_Pen");
        redUI_R.transform.position = right1 + new Vector3(1.5f, 0, 0);
        Debug.LogError(count);
        // Wait2 iterates over the child count taken here.
        count = HatCircle.transform.childCount;
        StartCoroutine(Wait2());
        Line.SetVertexCount(2);
        Line.SetColors(Color.black, Color.black);
        Line.SetWidth(0.03f, 0.03f);
        Line.SetPosition(0, left1);
        Line.SetPosition(1, left2);
        Line2.SetVertexCount(2);
        Line2.SetColors(Color.black, Color.black);
        Line2.SetWidth(0.03f, 0.03f);
        Line2.SetPosition(0, right1);
        Line2.SetPosition(1, right2);
    }
    IEnumerator Wait2()
    {
        // Recolours the stack children from last to first, one every half second of real time.
        for (int i = count - 1;i>-1;i--)
        {
            HatCircle.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = sp;
            yield return new WaitForSecondsRealtime(0.5f);
        }
    }
    /// <summary>
    /// Re-enables the button after one second, but only if no hit has been recorded in the
    /// meantime.
    /// </summary>
    IEnumerator Wait3()
    {
        yield return new WaitForSeconds(1f);
        if (!CloneCollision.isPeng)
        {
            btn.GetComponent<Button>().enabled = true;
        }
        else
        {
            btn.GetComponent<Button>().enabled = false;
        }
    }
}
