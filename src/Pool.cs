/*
 * Keeps a name-keyed dictionary of prefabs loaded from Resources. It hands out an inactive
 * instance when one qualifies and creates a new one otherwise. DestroyObj deactivates an object
 * after a delay instead of destroying it, so MakeCoin can hand it out again. Instance is only set
 * in Start, so callers must wait until this component has started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pool : MonoBehaviour
{
    private static Pool _instance;
    public static Pool Instance
    {
        get
        {
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        _instance = this;
    }

    /// <summary>
    /// Keys are the prefab name plus the dictionary count at creation time, for example "L_Pen0"
    /// and then "R_Pen1".
    /// </summary>
    private Dictionary<string, GameObject> CoinDic;
    public GameObject MakeCoin(string name)
    {
        GameObject coin = null;
        if (CoinDic == null)
        {
            CoinDic = new Dictionary<string, GameObject>();
        }
        if (CoinDic.Count == 0)
        {
            GameObject prefab = Resources.Load<GameObject>(name);
            coin = GameObject.Instantiate(prefab);
            coin.name = name + CoinDic.Count;
            CoinDic.Add(coin.name, coin);

            return coin;
        }
        //如果字典中有coin
        List<string> CoinList = new List<string>(CoinDic.Keys);
        // An object is reused only if it is inactive and its key equals the requested name
        // followed by its position in the key list; the first match wins.
        for (int i = 0; i < CoinList.Count; i++)
        {
            if (CoinList[i] == name + i && CoinDic[CoinList[i]].activeSelf == false)
            {
                coin = CoinDic[CoinList[i]];
                coin.SetActive(true);
                break;
            }
        }
        // When no entry qualifies, a fresh instance is added under the next count-based key.
        if (coin == null)
        {
            GameObject prefab = Resources.Load<GameObject>(name);
            coin = GameObject.Instantiate(prefab);
            coin.name = name + CoinDic.Count;
            CoinDic.Add(coin.name, coin);
        }
        return coin;
    }

    public void DestroyObj(GameObject obj, float time)
    {
        if (obj == null || obj.activeSelf == false)
        {
            return;
        }
        // Objects that were not created by this pool are ignored.
        if (CoinDic.ContainsValue(obj))
        {
            StartCoroutine(DestroyDelay(obj, time));
        }
    }

    IEnumerator DestroyDelay(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        // The Rigidbody is removed before the object is deactivated, so a reused object comes back
        // without one.
        Destroy(obj.GetComponent<Rigidbody>());
        obj.SetActive(false);
    }
}
