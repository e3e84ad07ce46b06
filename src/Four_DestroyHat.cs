/*
 * Moves each colored hat down until it touches the "Floor" trigger, then adds it to a stack shared
 * through the static myList and counter i, and slides it to its slot at x 8.8. After every landing
 * the stack is scanned for runs of three or more equal tags. Clearing k hats adds k*(k-1) to
 * Four_UI.f_score and sets isAudio, which Four_Audio answers with a sound and then resets. The
 * statics outlive a scene, so Four_MakeHat.Start resets them. At 17 hats, unless the top three or
 * the three below the top hat match, Wait2 ends the round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Four_DestroyHat : MonoBehaviour {
    int speed = 7;
    public static int i=0;
    public GameObject AddCircle;
    Vector3 curpos;
    Vector3 endpos;
    int zonggeshu;
    [HideInInspector]
    public static bool isOver;

    public static bool isAudio;
    public static List<GameObject> myList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        zonggeshu = 17;
        isOver = false;
        isAudio = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along -transform.up at speed units per second; landing sets speed to 0, which
        // stops it.
        transform.Translate(transform.up * speed * Time.deltaTime * -1);
    }

    void OnTriggerEnter(Collider co)
    {

        if (co.tag == "RedHat" || co.tag == "GreenHat" || co.tag == "OrangeHat" || co.tag == "BlueHat" || co.tag == "YellowHat")
        {
            // Landing switches a hat to Default, so this only fires between two hats still falling
            // on layer 8.
            if (this.gameObject.layer == 8 && co.gameObject.layer == 8)
            {

                Pool.Instance.DestroyObj(this.gameObject, 0);
            }
        }
        if (co.tag == "Floor")
        {
            this.gameObject.layer = LayerMask.NameToLayer("Default");
            
            myList.Add(this.gameObject);
            
            speed = 0;

            curpos = co.gameObject.transform.position;
            // Slots rise 0.5 units from y = -1.7, so with i = 3 the hat goes to y = -0.2 with
            // sortingOrder 8 and is drawn over those below it.
            endpos = new Vector3(8.8f, -1.7f + i * 0.5f, 0);
            GetComponent<SpriteRenderer>().sortingOrder = i + 5;
            i++;
            StartCoroutine(MoveToPosition());
            if (i == zonggeshu)
            {
                GameObject go1 = myList[i - 1];
                GameObject go2 = myList[i - 2];
                GameObject go3 = myList[i - 3];
                GameObject go4 = myList[i - 4];
                if (go1.tag == go2.tag && go1.tag == go3.tag)
                {
                    // n counts the run down from the top until a different tag appears. If the top
                    // four share a tag and the fifth differs, n is 4 at that point, four hats are
                    // cleared and 4*3 = 12 points are added.
                    for (int n = 3; n < zonggeshu; n++)
                    {
                        GameObject g = myList[i - n - 1];
                        if (go1.tag == g.tag)
                        {
                            if (n == zonggeshu - 1)
                            {
                                // The bottom hat matched too, so the run is the whole stack.
                                n++;
                                for (int m = 0; m < n; m++)
                                {
                                    Pool.Instance.DestroyObj(myList[i - 1 - m],0.5f);
                                    myList.RemoveAt(i - 1 - m);
                                }
                                isAudio = true;
                                Four_UI.f_score += n * (n - 1);

                                i -= n;
                                GetComponent<SpriteRenderer>().sortingOrder = i + 4;
                                Debug.LogError("n2=" + n);
                                break;
                            }
                            continue;
                        }
                        // Each pass removes the current last entry, so the top n hats leave myList
                        // in order.
                        for (int m = 0; m < n; m++)
                        {
                            Pool.Instance.DestroyObj(myList[i - 1 - m],0.5f);
                            myList.RemoveAt(i - 1 - m);
                            Debug.LogError("n3="+n);
                        }
                        Debug.LogError("n=" + n);
                        Four_UI.f_score += n * (n - 1);

                        isAudio = true;
                        i -= n;
                        GetComponent<SpriteRenderer>().sortingOrder = i + 4;
                        break;
                    }
                }
                else
                {
                    if (!(go4.tag == go2.tag && go2.tag == go3.tag))
                    {
                        StartCoroutine(Wait2());
                        Debug.Log("结束");
                    }
                }
                
            }
            // Scans from the bottom for three equal tags in a row; k then grows while the tags
            // above still match.
            if (i > 3)
            {
                for (int z = 0; z < i - 2; z++)
                {
                    GameObject g1 = myList[z];
                    GameObject g2 = myList[z + 1];
                    GameObject g3 = myList[z + 2];

                    if (g1.tag == g2.tag && g1.tag == g3.tag)
                    {
                        for (int k = 3; k < myList.Count - z; k++)
                        {

                            GameObject g4 = myList[z + k];
                            // A run is cleared only when a different tag sits above it; a run that
                            // reaches the top is left for a later landing.
                            if (g1.tag == g4.tag)
                            {
                                continue;
                            }
                            else
                            {
                                // ep keeps the run's bottom position, so Wait can move this landed
                                // hat there after 0.5 s at 50 units per second.
                                Vector3 ep = myList[z].transform.position;
                                for (int j = 0; j < k; j++)
                                {
                                    Pool.Instance.DestroyObj(myList[z], 0.6f);
                                    // RemoveAt(z) shifts later entries down, so k passes remove
                                    // indices z to z+k-1.
                                    myList.RemoveAt(z);
                                }
                                isAudio = true;
                                StartCoroutine(Wait(ep));
                                Debug.Log(this.gameObject.name);
                                Debug.Log(myList[z].transform.position);
                                Four_UI.f_score += k * (k - 1);
                                i -= k;
                                GetComponent<SpriteRenderer>().sortingOrder = i + 4;
                                break;
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
    }

    IEnumerator MoveToPosition()
    {
        // Steps 28 units per second each frame; MoveTowards lands exactly on endpos, which ends
        // the loop.
        while(transform.localPosition != endpos)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, endpos, 28 * Time.deltaTime);
            yield return 0;
        }
    }

    IEnumerator Wait(Vector3 ep)
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MoveToPosition2(ep));
    }

    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(0.6f);
        // Four_UI polls isOver to show the result panel; a zero timeScale also halts the
        // Invoke-driven spawning.
        isOver = true;
        Time.timeScale = 0;
    }
    IEnumerator MoveToPosition2(Vector3 ep)
    {
        while(transform.localPosition != ep)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, ep, 50 * Time.deltaTime);
            yield return 0;
        }
    }
}
