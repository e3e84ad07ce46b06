/*
 * Each press spawns another background tile above the last. Update then raises the camera and the
 * hat object by three hat heights, using the height taken from WY_MakeHat. Movement starts only
 * from the second press and pauses while WY_MakeHat is moving the camera down.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpMove : MonoBehaviour
{
    public WY_MakeHat WY_MH;
    public float speed = 2f;
    private Vector3 velo = Vector3.zero;
    public GameObject Camera, Hat,Background;
    Vector3 curCam,curHat,curBack;
    float step;
    /// <summary>
    /// Holds the press count plus one and also places the background tiles, whose y is 13.76 + 13.7
    /// × i, for example 27.46 on the first press.
    /// </summary>
    int i=1;
    bool isMove, isMove2,isMove3;
    float y;
    // Use this for initialization
    void Start()
    {
        isMove = false;
        isMove2 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // i > 2 means at least two presses, so the first press only adds a background tile.
        if (isMove && i> 2 && !WY_MH.camMove)
        {
            // The target is measured from the position captured at the last press; for example, a
            // hat height of 0.5 moves the camera up 1.5 units.
            if (Camera.transform.position.y < curCam.y + 3*y)
            {
                Camera.transform.Translate(Vector3.up * speed * Time.deltaTime);
            }
            else
            {
                isMove = false;
            }

        }
        if (isMove2 && i > 2 && !WY_MH.camMove)
        {
            if (Hat.transform.position.y < curHat.y + 3 * y)
            {
                Hat.transform.Translate(Vector3.up * speed * Time.deltaTime);
            }
            else
            {
                isMove2 = false;
            }

        }
    }
    public void DownButton2()
    {
        // Takes the value that WY_MakeHat.DownButton last wrote.
        y = WY_MH.s_y;
        GameObject newBack = Instantiate(Background);
        newBack.transform.position = new Vector3(0, 13.76f + 13.7f * i, 0);
        i++;
        curCam = Camera.transform.position;
        curHat = Hat.transform.position;
        curBack = Background.transform.position;
        isMove = true;
        isMove2 = true;
        isMove3 = true;
    }
}
