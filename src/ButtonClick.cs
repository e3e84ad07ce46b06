/*
 * Handles UI button callbacks for the menus and in-game screens. Every handler except Exit plays
 * the click clip, then opens or closes a panel, pauses or resumes through Time.timeScale, or loads
 * a scene. Mode buttons write the target scene name to Four_Globe.loadName and load "test", while
 * the Again variants load their level directly. Start must run before any handler, because
 * audioSourse is only assigned there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;//谨记引入SceneManagement命名空间
using UnityEngine.UI;

public class ButtonClick : MonoBehaviour {
    public GameObject Canvas;
    AudioSource audioSourse;
    public AudioClip audioClip;

    public Button btn;

    public GameObject Panel_xuanguan;

    public GameObject Panel_shuoming;

    public GameObject Panel_zhizuo;

    public GameObject Panel_zuigao;

    public GameObject Panel_Stop;

    public Four_DestroyHat F_DH;
    public B_UI b_UI;
	// Use this for initialization
	void Start () {
        // The Canvas object must carry an AudioSource; its clip is replaced once here, and every
        // later Play reuses it.
        audioSourse = Canvas.GetComponent<AudioSource>();
        audioSourse.clip = audioClip;
	}

    // Update is called once per frame
    void Update() {

    }

    //个人梳头
    public void putongyouxi_01()
    {
        audioSourse.Play();
		Panel_xuanguan.SetActive (true);
       
    }

	public void yuanliangkaishi()
	{
        audioSourse.Play();
		Four_Globe.loadName = "21_2B";
		Application.LoadLevel ("test");
	}

	public void juebuyuanliang()
	{
        audioSourse.Play();
		Four_Globe.loadName = "11_putong";
		Application.LoadLevel ("test");
	}

	//为后人梳头
    public void wenyiyouxi_01()
    {
        audioSourse.Play();
        // Time.timeScale persists across scene loads, so a frozen round would stay frozen in the
        // next scene unless it is set back to 1 first.
        Time.timeScale = 1;
        CloneCollision.isPeng = false;
        Debug.Log("点击成功");
		Four_Globe.loadName = "31";
		Application.LoadLevel ("test");
    }

	//鸟窝印
    public void Byouxi_01(){
        audioSourse.Play();
		Four_Globe.loadName = "41";
		Application.LoadLevel ("test");

    }



    //重新加载当前场景
    public void Again()
    {
        audioSourse.Play();
        Time.timeScale = 1;

		// Loads "11_putong" directly instead of going through "test" and Four_Globe.loadName.
		Application.LoadLevel ("11_putong");
    }

    public void Back()
    {
        Time.timeScale = 1;
        audioSourse.Play();
		Four_Globe.loadName = "01";
		Application.LoadLevel ("test");
		Debug.Log ("点击成功");
    }

    //重新加载当前场景
    public void Again_2()
    {
        audioSourse.Play();
        b_UI.myTime = 20;
        Time.timeScale = 1;
		Application.LoadLevel ("21_2B");

    }

    //重新加载当前场景
    public void Again_3()
    {
        audioSourse.Play();
        Time.timeScale = 1;
        CloneCollision.isPeng = false;
        btn.GetComponent<Button>().enabled=true;
        Debug.Log("点击成功");
		Application.LoadLevel ("31");
    }

    //重新加载当前场景
    public void Again_4()
    {
        audioSourse.Play();
        Time.timeScale = 1;
		Application.LoadLevel ("41");
    }

    //退出游戏
    public void Exit()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

    //开启制作人员名单
    public void ZhiZuo()
    {
        audioSourse.Play();
        Panel_zhizuo.SetActive(true);
    }

    //开启游戏说明
    public void BangZhu()
    {
        audioSourse.Play();
        Panel_shuoming.SetActive(true);
    }
    
    //开启最高记录
    public void ZuiGao()
    {
        audioSourse.Play();
        Panel_zuigao.SetActive(true);
    }

    //点击XX.关闭模式选择UI
    public void Close_XZ()
    {
        audioSourse.Play();
        Panel_xuanguan.SetActive(false);
    }
    //点击XX.关闭游戏说明UI
    public void Close_ZZ()
    {
        audioSourse.Play();
        Panel_shuoming.SetActive(false);
    }
    //点击XX.关闭制作人员名单UI
    public void Close_Zzuo()
    {
        audioSourse.Play();
        Panel_zhizuo.SetActive(false);
    }
    //点击XX.关闭最高纪录UI
    public void Close_ZG()
    {
        audioSourse.Play();
        Panel_zuigao.SetActive(false);
    }
    
    //点击按钮暂停游戏并打开暂停选项的UI
    public void Stop()
    {
        audioSourse.Play();
        // A zero timeScale stops deltaTime-driven movement, Invoke timers and WaitForSeconds until
        // jixu sets it back to 1.
        Time.timeScale = 0;
        Panel_Stop.SetActive(true);

    }

    //关闭暂停游戏界面并继续游戏
    public void jixu()
    {
        audioSourse.Play();
        Time.timeScale = 1;
        Panel_Stop.SetActive(false);
    }
}
