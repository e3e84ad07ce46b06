/*
 * Starts a round of the stacking mode by clearing Four_DestroyHat's static stack, counter and
 * isOver and hiding the result panel. It then spawns hats on two repeating timers: MakeHat drops
 * one random hat per tick, and MakeHat2 drops a wave of nine at heights from 11 to 27. Each
 * spawned object gets a Rigidbody with gravity turned off.
 */
using UnityEngine;

public class Four_MakeHat : MonoBehaviour {
    float timeRate;
    public GameObject AddCircle;

    public GameObject Panel;

    public float jishi;
	// Use this for initialization
	void Start () {
        // These statics survive a scene reload, so without this a restart would begin with the
        // last round's stack and its game-over flag still set.
        Four_DestroyHat.myList.Clear();
        Four_DestroyHat.i = 0;
        Four_DestroyHat.isOver = false;
        Debug.Log("重新开始");
        Panel.SetActive(false);
        jishi = 5;
        // Each interval is drawn once per Start, so a round keeps one rate between 0.3 and 0.5 s
        // for single hats and one between 5 and 6 s for waves. timeRate is reused for the second
        // draw after the first InvokeRepeating has taken its value.
        timeRate = Random.Range(0.3f, 0.5f);
        InvokeRepeating("MakeHat",1,timeRate);
        timeRate = Random.Range(5f, 6);
        InvokeRepeating("MakeHat2", 5, timeRate);
        
	}

    // Update is called once per frame
    void Update()
    {
        
    }

    void MakeHat()
    {
        // The int overload of Random.Range excludes the maximum, so n is 1 to 5 and selects one of
        // five names passed to MakeCoin.
        int n = Random.Range(1, 6);
        GameObject go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        // x spans -9 to 6.5, at a fixed height of 11.
        float i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 11, 0);
    }

    void MakeHat2()
    {
        int n = Random.Range(1, 6);
        GameObject go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        float i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 11, 0);

        // Each block repeats the same spawn at another height (11, 13, 15 up to 27), so the nine
        // hats of a wave are spread out vertically.
        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 15, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 17, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 19, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 13, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 21, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 23, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 25, 0);

        n = Random.Range(1, 6);
        go = Pool.Instance.MakeCoin(n.ToString());
        go.AddComponent<Rigidbody>();
        go.GetComponent<Rigidbody>().useGravity = false;
        i = Random.Range(-9f, 6.5f);
        go.transform.position = new Vector3(i, 27, 0);
        
    }

}
