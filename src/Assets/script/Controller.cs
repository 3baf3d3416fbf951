/*
 * Runs a two-player bowling game in which a swipe throws the ball, its sampled angles curve it,
 * and the scores are kept per frame. Update turns a quick upward swipe into a forward push plus
 * one delayed side push per sampled angle. The static touched flag then starts a one-second delay,
 * after which Update polls the pins until all are slow or gone and starts regen. regen counts and
 * removes fallen pins, records first ball, strike, spare or frame result, and swaps in a fresh
 * ball. OnGUI shows the result popup, then the scoreboard, and closing the scoreboard brings the
 * camera back and re-enables input.
 */
using UnityEngine;
using System.Collections;
     
 [System.Serializable]
 public class Controller : MonoBehaviour {
     public GameObject cam; 
 public GameObject cube; 
 public GameObject ball_pre;  
    GameObject ball;
    public GameObject pin_pre;
GameObject pin;
public GameObject emptypoint; 
public GameObject machine1;
public GameObject machine2; 
    GameObject pin1;
    GameObject pin2;
    GameObject pin3;
    GameObject pin4;
    GameObject pin5;
    GameObject pin6;
    GameObject pin7;
    GameObject pin8;
    GameObject pin9;
    GameObject pin10;   
    /// <summary>
    /// Pointer position at press and the latest position while held; a throw needs the latest one
    /// above the starting one.
    /// </summary>
    Vector2 startPos;
    Vector2 endPos;
    bool closetilt;
    /// <summary>
    /// True from a throw until regen respawns the ball; it blocks a second throw and gates the
    /// delayed side pushes in action.
    /// </summary>
    [System.NonSerialized] 
    public static bool flick;
    /// <summary>
    /// Cleared here when a frame ends and when leaving to the menu; this class never sets it.
    /// </summary>
    [System.NonSerialized] 
    public static bool movenow;
    /// <summary>
    /// Read and cleared in Update, where it starts the one-second wait before the pin check; this
    /// class never sets it.
    /// </summary>
    [System.NonSerialized] 
    public static bool touched;
 float camspeed=7.5f; 
    int index;
    int calls; 
   	float time_call; 
	float height; 
    float power; 
    bool p1_threw; 
    bool help_show; 
    bool spare_show; 
    bool strike_show; 
    bool pin_show; 
    bool p1win;
    bool p1turn;     
    /// <summary>
    /// Pins counted standing after a ball; regen resets it to 10 and takes one off for each missing
    /// or fallen pin.
    /// </summary>
    int remaining=10; 
    /// <summary>
    /// Virtual 1280x800 layout that OnGUI scales to the real screen, so every rectangle below uses
    /// these units.
    /// </summary>
    float native_width = 1280f;
    float native_height = 800f;
    /// <summary>
    /// Forward force along z applied once per throw.
    /// </summary>
    float force_factor=585000;
    /// <summary>
    /// Multiplier for the sideways push that each sampled swipe angle adds.
    /// </summary>
    float swing_factor=60;
    /// <summary>
    /// Balls thrown in the current frame; regen treats two or more as the end of the frame and then
    /// resets it to 0.
    /// </summary>
    int shots;
    int total1;
    int total2;
    bool check_pins; 
    /// <summary>
    /// Pins from the first ball in each frame. The arrays have 12 slots so that score_calculator
    /// can read x+1 and x+2 for the last frame.
    /// </summary>
    int[] score1=new int[12]; 
    int[] score2=new int[12]; 
    /// <summary>
    /// Second-ball pins for each frame, stored as the frame's total knocked minus the first ball.
    /// </summary>
    int[] score11=new int[12]; 
    int[] score22=new int[12]; 
    /// <summary>
    /// Pins per frame without bonus; score_calculator fills these, and the scoreboard shows them.
    /// </summary>
    int[] tscore1=new int[10];  
    int[] tscore2=new int[10];
     bool isgo;  
     bool isgp; 
     bool show_score; 
/// <summary>
/// Current frame index for each player; it indexes the score arrays and is shown as the frame
/// number plus one.
/// </summary>
public int wari1,wari2; 
    public GUIStyle winLabelStyle; 
	public GUIStyle headerStyle; 
    public GUIStyle smallScoreStyle; 
	public GUIStyle labelStyle;  
    public GUIStyle pins; 
    public GUIStyle pause; 
    public GUIStyle ssb;
	public GUIStyle resume;   
	public GUIStyle restart;   
	public GUIStyle mmenu; 
    bool canplay;    
   public Texture frame_bg; 
public Texture help_bg; 
public Texture go_text; 
public GameObject gameover; 
public GameObject gamepaused;  
public Texture[] pc=new Texture[10]; 
public Texture dark;
public Texture sc2; 
public Texture sc1;
public Texture sc1_star; 
public Texture sc2_star;
public Texture strike; 
public Texture spare; 
public Texture score_bg_left; 
public Texture score_bg_rite; 
public Texture score_bg_left_wari; 
public Texture score_bg_rite_wari;
public AudioClip drop; 
public AudioClip hitss; 
public AudioClip hit_sound; 
public AudioClip small_clap; 
public AudioClip spare_strike; 
public AudioClip go_clap; 
public AudioClip woo; 
public  AudioSource aud2; 
public AudioClip ballrun; 
public Material ball_mat; 
public Texture2D tex1,tex2,tex3; 
public int ball_sel;  
/// <summary>
/// Swipe angles in degrees, one per frame the pointer is held; it is cleared on press and after
/// release.
/// </summary>
public UnityScript.Lang.Array angle=new UnityScript.Lang.Array();  
    /// <summary>
    /// Growth state of the result popup; popup_scale runs from 0 and is reset once the popup
    /// reaches full size.
    /// </summary>
    float popup_scale,popup_height,popup_width;  
 /// <summary>
 /// Sets up a match: one ball, one pin rack, a random ball texture and player one to throw.
 /// </summary>
 public void Start() { 
    // Time.timeScale is global and persists across scene loads, so a match started after a pause
    // or popup would otherwise begin frozen.
    Time.timeScale =1; 
  GetComponent<SmoothFollow>().enabled = false;
 canplay= true;  
 flick=false; 
 closetilt=true; 
   Time.timeScale=1; 
// Random.Range with ints excludes the top, giving 0, 1 or 2 to pick one of three textures;
// ball_mat is a shared material, so every renderer using it changes.
ball_sel=Random.Range(0,3); 
if(ball_sel==0)
ball_mat.mainTexture=tex1; 
else if(ball_sel==1)
ball_mat.mainTexture=tex2; 
else
ball_mat.mainTexture=tex3; 
 p1turn=true;
// SmoothFollow is pointed at each new ball, but Start disables the component, so following stays
// off in this class.
ball=Instantiate(ball_pre) as GameObject;
      SmoothFollow.target=ball.transform;  
pin=Instantiate(pin_pre) as GameObject; 
// The first ten children of the rack prefab, in child order, are the ten tracked pins; a prefab
// with fewer than ten children would throw here.
pin1=pin.transform.GetChild(0).gameObject; 
pin2=pin.transform.GetChild(1).gameObject; 
pin3=pin.transform.GetChild(2).gameObject; 
pin4=pin.transform.GetChild(3).gameObject; 
pin5=pin.transform.GetChild(4).gameObject; 
pin6=pin.transform.GetChild(5).gameObject; 
pin7=pin.transform.GetChild(6).gameObject; 
pin8=pin.transform.GetChild(7).gameObject; 
pin9=pin.transform.GetChild(8).gameObject; 
pin10=pin.transform.GetChild(9).gameObject; 
canplay=true; 
// The help overlay appears until the "ft" preference is set, which happens when the overlay is
// tapped.
help_show=PlayerPrefs.GetInt("ft")==0; 
 } 
 
 public void LateUpdate() { 

} 
   
 

	 /// <summary>
	 /// Runs each frame. It applies the sound preference, drives the pin-settling check, toggles
	 /// pause on Escape and turns pointer input into a throw.
	 /// </summary>
	 public void Update () { 
         // Sound preference 0 unpauses all audio and 1 pauses it; any other value leaves the
         // listener as it is.
         if(PlayerPrefs.GetInt("sound")==0)        
            AudioListener.pause=false; 
           if(PlayerPrefs.GetInt("sound")==1)        
             AudioListener.pause=true;  
          // Because touched is reset at once, each signal starts exactly one delayed check.
          if(touched)
            {  
                touched=false; 
			StartCoroutine(check_pins_later());
            }
   // Every pin must be destroyed or moving slower than 0.5 before scoring; check_pins is cleared
   // at once so that regen starts only once per ball.
   if(check_pins==true)   
    {
        if((pin1==null||pin1.GetComponent<Rigidbody>().velocity==Vector3.zero||pin1.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin2==null||pin2.GetComponent<Rigidbody>().velocity==Vector3.zero||pin2.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin3==null||pin3.GetComponent<Rigidbody>().velocity==Vector3.zero||pin3.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin4==null||pin4.GetComponent<Rigidbody>().velocity==Vector3.zero||pin4.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin5==null||pin5.GetComponent<Rigidbody>().velocity==Vector3.zero||pin5.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin6==null||pin6.GetComponent<Rigidbody>().velocity==Vector3.zero||pin6.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin7==null||pin7.GetComponent<Rigidbody>().velocity==Vector3.zero||pin7.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin8==null||pin8.GetComponent<Rigidbody>().velocity==Vector3.zero||pin8.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin9==null||pin9.GetComponent<Rigidbody>().velocity==Vector3.zero||pin9.GetComponent<Rigidbody>().velocity.magnitude<0.5f)
        &&(pin10==null||pin10.GetComponent<Rigidbody>().velocity==Vector3.zero||pin10.GetComponent<Rigidbody>().velocity.magnitude<0.5f)) 
        {
        check_pins=false; 
        StartCoroutine(regen()); 
        } 
    } 
        // Escape pauses or unpauses, except after game over. Pausing sets timeScale to 0 and
        // leaves showing the pause panel to OnGUI; unpausing hides the panel here.
        if(Input.GetKeyUp(KeyCode.Escape)&&isgo==false){
            if(isgp==true)
            {
		        Time.timeScale=1;  
                isgp=false; 
                gamepaused.SetActive(false); 
            }   
            else if(isgp==false)
            {
		        Time.timeScale=0; 
                isgp=true; 
            }

        }  
          // canplay is false from a throw until cam_back finishes, so no swipe is read while a
          // ball is in play or a result is on screen.
          if(canplay==true){
		  if(Input.GetMouseButtonDown(0)){ 
			          angle.Clear(); 
			  startPos=Input.mousePosition;
		  }
	
		  else if(Input.GetMouseButtonUp(0))
		  {   
			 
               // A throw needs fewer than 25 held frames (a quick swipe), an upward end point, no
               // ball already thrown and an unpaused game. A slow or downward swipe is dropped,
               // and its angles are cleared below.
               if(angle.length<25&&endPos.y>startPos.y&&flick==false&&Time.timeScale==1)   
			  { 
                 if(PlayerPrefs.GetInt("sound")==0)
			     {        
                   print("sound");
                   transform.GetComponent<AudioSource>().PlayOneShot(ballrun);
                 }
                  // time_call is reset before the loop so that the delay of each side push starts
                  // over for this throw.
                  time_call=0;   
				  flick=true;     
                    canplay=false;  
                    Time.timeScale=1; 
                  StartCoroutine(cam_move()); 
				 ball.GetComponent<Rigidbody>().AddTorque(500000,0,0); 
			     ball.GetComponent<Rigidbody>().AddForce(0,0,force_factor);   
                 shots++; 
                 // StartCoroutine runs action up to its first yield at once, so each push captures
                 // the current time_call. With three samples the pushes come at 0.07, 0.14 and
                 // 0.21 seconds.
                 for (index = 0; index < angle.length; index++)
			 	 {
                 time_call=time_call+0.07f; 
                   StartCoroutine(action((float)angle[index]));
			     } 
			   
			  }
          angle.Clear(); 
		  }  
		
		     else if(Input.GetMouseButton(0)) 
			  {
				  // Sampled only while the button is held, so on release endPos is the position
				  // from the last held frame.
				  endPos = Input.mousePosition;	
				 // Angle of the vector from press point to current point, in degrees from -180 to
				 // 180: straight up is 90, up-right 45, up-left 135.
				 angle.Add(Mathf.Atan2(endPos.y - startPos.y, endPos.x - startPos.x) * 180 / Mathf.PI);
			  }
		  }

	} 
/// <summary>
/// Clears closetilt and logs its value.
/// </summary>
public void tiltbnd() 
{
 closetilt=false;
 print("i m "+closetilt); 
}  
public void speedup()   
{
} 
/// <summary>
/// Plays the hit clip without checking the sound preference.
/// </summary>
public void hit_pin() 
{
 GetComponent<AudioSource>().PlayOneShot(hitss);                            
} 
 /// <summary>
 /// Ends the match. It plays the closing clip, sets the "add" preference to 3 and after two scaled
 /// seconds sets isgo, which makes OnGUI show the result screen.
 /// </summary>
 public IEnumerator game_over()  
    {  
        if(PlayerPrefs.GetInt("sound")==0)        
        GetComponent<AudioSource>().PlayOneShot(go_clap); 
        PlayerPrefs.SetInt("add",3); 
        yield return new WaitForSeconds(2); 
        isgo=true;  
    }
/// <summary>
/// Computes each frame's base pins and both running totals with strike and spare bonuses; OnGUI
/// calls it on every pass while the scoreboard is up.
/// </summary>
public void score_calculator()  
{   
    for(int x=0;x<10;x++)  
        {
            tscore1[x]=score1[x]+score11[x];  
            tscore2[x]=score2[x]+score22[x]; 
        } 
    // Base total first; the loop below adds the bonuses on top of it.
    total1=tscore1[0]+tscore1[1]+tscore1[2]+tscore1[3]+tscore1[4]+tscore1[5]+tscore1[6]+tscore1[7]+tscore1[8]+tscore1[9]; 
    total2=tscore2[0]+tscore2[1]+tscore2[2]+tscore2[3]+tscore2[4]+tscore2[5]+tscore2[6]+tscore2[7]+tscore2[8]+tscore2[9]; 
    for(int x=0;x<10;x++)  
    {
        // A first ball of 10 is a strike: it adds 10 plus the first ball two frames on if the next
        // frame is also a strike, or else both balls of the next frame. For strike (10,0) then
        // (3,4) the base is 17 and the bonus 7, giving 24. Otherwise a frame summing to 10 adds
        // the next first ball, so (6,4) then (5,2) gives 17+5=22.
        if(score1[x]==10)
        {
        if(score1[x+1]==10)
           total1=total1+10+score1[x+2];  
        else 
            total1=total1+score1[x+1]+score11[x+1]; 
        }
        else if(tscore1[x]==10)     
            total1+=score1[x+1];
        if(score2[x]==10)
        {
        if(score2[x+1]==10)
           total2=total2+10+score2[x+2]; 
        else 
            total2=total2+score2[x+1]+score22[x+1]; 
        }
        else if(tscore2[x]==10)     
            total2+=score2[x+1]; 
    }
}
/// <summary>
/// Waits one scaled second after the touch signal, so the pins begin to fall before Update starts
/// testing whether they have settled.
/// </summary>
public IEnumerator check_pins_later()
{
                        yield return new WaitForSeconds(1); 
                         check_pins=true;
                
}
/// <summary>
/// Puts the camera straight back at its start position; regen calls it two scaled seconds after it
/// starts.
/// </summary>
public void delaycam()
{
transform.position=new Vector3(-805,95,-1180);
}
/// <summary>
/// Scores one ball after the pins settle. It removes fallen pins, counts the standing ones, records
/// the result for the player on turn, rebuilds the rack when the frame ends and replaces the ball.
/// </summary>
public IEnumerator regen()
{
    Invoke("delaycam",2); 
  // Recorded before any turn change, so the scoreboard stars the player who just threw.
  if(p1turn==true)
   p1_threw=true;
    else
   p1_threw=false;

 remaining=10; 
   StartCoroutine(machine_move());
// Waits one second while machine_move runs before the pins are read.
yield return new WaitForSeconds(1);


// Any pin whose local x rotation is not exactly 270 counts as down and is destroyed. A pin already
// destroyed by the first ball is null and also counts, so after a second ball remaining holds the
// pins standing after both balls.
if(pin1!=null)
{    
if(pin1.transform.localEulerAngles.x!=270)
 {Destroy(pin1); 
 remaining--;
 }
}
else
  remaining--;
if(pin2!=null)
{    
if(pin2.transform.localEulerAngles.x!=270)
 {Destroy(pin2); 
 remaining--;
 }
}
else
  remaining--;
if(pin3!=null){    
if(pin3.transform.localEulerAngles.x!=270)
 {Destroy(pin3);
  remaining--;
 }
} 
 else
  remaining--;
if(pin4!=null){    
if(pin4.transform.localEulerAngles.x!=270)
 {Destroy(pin4); 
  remaining--;
 }
} 
 else
  remaining--;
if(pin5!=null){    
if(pin5.transform.localEulerAngles.x!=270)
 {Destroy(pin5); 
  remaining--;
 }
} 
 else
  remaining--;
if(pin6!=null){    
if(pin6.transform.localEulerAngles.x!=270)
 {Destroy(pin6); 
  remaining--;
 }
}
else
    remaining--;
if(pin7!=null){    
if(pin7.transform.localEulerAngles.x!=270) 
 {Destroy(pin7); 
  remaining--;
 }
} 
 else
  remaining--;
if(pin8!=null){    
if(pin8.transform.localEulerAngles.x!=270)
 {Destroy(pin8); 
  remaining--;
 }
} 
 else
  remaining--;
if(pin9!=null){    
if(pin9.transform.localEulerAngles.x!=270)
 {Destroy(pin9); 
  remaining--;
 }
} 
 else
  remaining--;
if(pin10!=null){    
if(pin10.transform.localEulerAngles.x!=270)
 {Destroy(pin10); 
  remaining--;
 }
}
else 
    remaining--;


    // Second ball of the frame: the rack is rebuilt, the result goes into the second-ball arrays,
    // and the turn passes.
    if(shots>=2) 
    {
       shots=0;  
       movenow=false; 
            if(pin!=null)
            Destroy(pin); 
            // A fresh rack replaces the old one, and the ten pin fields are rebound to its
            // children.
            pin=Instantiate(pin_pre) as GameObject; 

pin1=pin.transform.GetChild(0).gameObject; 
pin2=pin.transform.GetChild(1).gameObject;
pin3=pin.transform.GetChild(2).gameObject;
pin4=pin.transform.GetChild(3).gameObject;
pin5=pin.transform.GetChild(4).gameObject;
pin6=pin.transform.GetChild(5).gameObject;
pin7=pin.transform.GetChild(6).gameObject;
pin8=pin.transform.GetChild(7).gameObject;
pin9=pin.transform.GetChild(8).gameObject;
pin10=pin.transform.GetChild(9).gameObject;
           // No pins left after two balls is a spare.
           if(remaining==0) 
           { 
                if(p1turn==true)
               {
            if(PlayerPrefs.GetInt("sound")==0)                    
               transform.GetComponent<AudioSource>().PlayOneShot(spare_strike); 
                   Debug.Log("P1 SPARE");  
                   coinscollector.getsparecoin=true; 
                   spare_show=true;   
                  // Second-ball pins are the frame's total knocked minus the first ball. If the
                  // first ball took 6 and one pin stands after the second, it stores 10-1-6=3; for
                  // a spare, remaining is 0.
                  score11[wari1]=10-remaining-score1[wari1]; 
                   wari1++; 
               // The game ends only once both players have passed frame ten; when player one
               // finishes first, the check fails and play goes on with player two.
               if(wari1>=10 && wari2>=10)
               {
               StartCoroutine(game_over()); 
               
               } 
               } 
               else 
               { 
			if(PlayerPrefs.GetInt("sound")==0)                   
                 transform.GetComponent<AudioSource>().PlayOneShot(spare_strike); 
                   Debug.Log("P2 SPARE");  
                   spare_show=true;  
                  score22[wari2]=10-remaining-score2[wari2]; 
                   wari2++; 
               if( wari1 >=10 &&  
                wari2 >=10)
               {
               StartCoroutine(game_over()); 
               
               }
               // Sends "admobadss" to the object named "alladscalling" without requiring a
               // receiver. Find returns null if no such object exists, and the call then throws.
               GameObject.Find("alladscalling").gameObject.BroadcastMessage("admobadss",SendMessageOptions.DontRequireReceiver);  
               }
           } 
           else        
           { 
               if(p1turn==true)
               {
               Debug.Log("P1 : "+remaining);
                   pin_show=true;   
                  
                  // Same second-ball formula as for a spare, with remaining now above 0.
                  score11[wari1]=10-remaining-score1[wari1]; 
                   wari1++; 
            // The else binds to the inner if, so the sound check gates both clips. woo plays when
            // both balls together knocked nothing down.
            if(PlayerPrefs.GetInt("sound")==0)                      
               if(10-remaining==0) 
                   transform.GetComponent<AudioSource>().PlayOneShot(woo); 
               else 
                   transform.GetComponent<AudioSource>().PlayOneShot(small_clap); 
               if( wari1 >=10 &&  
                wari2 >=10)
               {
               StartCoroutine(game_over()); 
               
               }
               } 
               else 
               { 
                  
               Debug.Log("P2 : "+remaining); 
                   pin_show=true;  
                  score22[wari2]=10-remaining-score2[wari2]; 
                   wari2++; 
                   PlayerPrefs.SetInt("add",4);
                
            if(PlayerPrefs.GetInt("sound")==0)                     
               if(10-remaining==0) 
                   transform.GetComponent<AudioSource>().PlayOneShot(woo); 
               else 
                   transform.GetComponent<AudioSource>().PlayOneShot(small_clap); 
               if( wari1 >=10 &&  
                wari2 >=10)
               {
               StartCoroutine(game_over()); 
               
               }
                   GameObject.Find("alladscalling").gameObject.BroadcastMessage("admobadss",SendMessageOptions.DontRequireReceiver);  
               
               }
           

            } 

            // The turn passes only after a full frame, either two balls or a strike.
            if(p1turn==true)
                p1turn=false; 
           else
                p1turn=true;  

    } 

   
   else if (remaining==0){ 
       // First ball knocked all pins down, which is a strike: the frame closes with 10 and 0 and a
       // fresh rack.
       shots=0; 
       if(pin!=null)
       Destroy(pin); 
       pin=Instantiate(pin_pre) as GameObject; 
pin1=pin.transform.GetChild(0).gameObject; 
pin2=pin.transform.GetChild(1).gameObject;
pin3=pin.transform.GetChild(2).gameObject;
pin4=pin.transform.GetChild(3).gameObject;
pin5=pin.transform.GetChild(4).gameObject;
pin6=pin.transform.GetChild(5).gameObject;
pin7=pin.transform.GetChild(6).gameObject;
pin8=pin.transform.GetChild(7).gameObject;
pin9=pin.transform.GetChild(8).gameObject;
pin10=pin.transform.GetChild(9).gameObject;
           if(p1turn==true) 
           {
        if(PlayerPrefs.GetInt("sound")==0)           
               transform.GetComponent<AudioSource>().PlayOneShot(spare_strike); 
                   Debug.Log("P1 STRIKE");  
                   strike_show=true;   
                   score1[wari1]=10;  
                   coinscollector.getstrikecoin=true; 
                   score11[wari1]=0; 
                   wari1++; 
               if(wari1>=10 && wari2>=10)
               {
               StartCoroutine(game_over()); 
               
               } 
           } 
           else        
           { 
			if(PlayerPrefs.GetInt("sound")==0)                   
                 transform.GetComponent<AudioSource>().PlayOneShot(spare_strike); 
                   Debug.Log("P2 STRIKE");  
                   strike_show=true;  
                   score2[wari2]=10; 
                  score22[wari2]=0; 
                   wari2++; 
               if( wari1 >=10 &&  
                wari2 >=10)
               {
               StartCoroutine(game_over()); 
               
               } 
               GameObject.Find("alladscalling").gameObject.BroadcastMessage("admobadss",SendMessageOptions.DontRequireReceiver);  
               } 
           if(p1turn==true)
               p1turn=false; 
           else
               p1turn=true; 
   } 
    else 
    { 
        // First ball left pins standing: only the first-ball score is stored. The rack, frame
        // index and turn stay as they are, so the same player throws the second ball.
        if(p1turn==true) 
        {
               Debug.Log("P1 : "+remaining);
                   pin_show=true;   
                   // The pins knocked down: 3 standing gives 7.
                   score1[wari1]=10-remaining; 
            if(PlayerPrefs.GetInt("sound")==0)                  
               if(10-remaining==0) 
                   transform.GetComponent<AudioSource>().PlayOneShot(woo); 
               else 
                   transform.GetComponent<AudioSource>().PlayOneShot(small_clap); 
        } 
       else  
       { 
                  
               Debug.Log("P2 : "+remaining); 
                   pin_show=true;  
                   score2[wari2]=10-remaining; 
            if(PlayerPrefs.GetInt("sound")==0)
               if(10-remaining==0) 
                   transform.GetComponent<AudioSource>().PlayOneShot(woo); 
               else 
                   transform.GetComponent<AudioSource>().PlayOneShot(small_clap); 
                  GameObject.Find("alladscalling").gameObject.BroadcastMessage("admobadss",SendMessageOptions.DontRequireReceiver);
			   
        } 
   } 
  // Every ball ends with a fresh ball, and flick is cleared so the next swipe is accepted.
  if(ball!=null)
   Destroy(ball); 
  ball=Instantiate(ball_pre) as GameObject; 
   SmoothFollow.target=ball.transform; 
   flick=false; 
} 
   

/// <summary>
/// Adds the delayed sideways push for one swipe sample. power is the sampled angle in degrees, and
/// time_call is the delay set by the caller.
/// </summary>
public IEnumerator action(float power)
{ 
 // Angles from 0 to 88 push right with (180-power)*swing_factor, so 45 gives 135*60=8100 and 10
 // gives 10200. Angles from 92 to 180 push left with power*swing_factor, so 135 gives 8100.
 // Near-vertical and negative angles add no push, and flick is checked before the wait.
 if(power>0&&power<88&&flick==true) 
 {
     yield return new WaitForSeconds(time_call); 
if(ball!=null)
{
   // Before each push the sideways speed is halved and vertical speed set to 0, which keeps
   // earlier pushes from piling up and holds the ball on the lane.
   ball.GetComponent<Rigidbody>().velocity=new Vector3(ball.GetComponent<Rigidbody>().velocity.x/2,0,ball.GetComponent<Rigidbody>().velocity.z); 
	  ball.GetComponent<Rigidbody>().AddForce(Vector3.right * (180-power)*swing_factor); 
	     ball.GetComponent<Rigidbody>().AddTorque(500000,0,0);
     } 
 }
 else if(power>92&&power<180&&flick==true) 
 {
          yield return new WaitForSeconds(time_call); 

if(ball!=null)
{
  ball.GetComponent<Rigidbody>().velocity=new Vector3(ball.GetComponent<Rigidbody>().velocity.x/2,0,ball.GetComponent<Rigidbody>().velocity.z); 
	  ball.GetComponent<Rigidbody>().AddForce(Vector3.left *  power*swing_factor); 
	     ball.GetComponent<Rigidbody>().AddTorque(500000,0,0);
     } 
 }
}
/// <summary>
/// Waits 0.4 scaled seconds after a throw, then tweens this object forward over 8 seconds and tilts
/// it over 10 seconds to follow the lane.
/// </summary>
public IEnumerator cam_move()
{
     yield return new WaitForSeconds(.4f);
      iTween.MoveTo(gameObject,new Vector3(-804,248,900),8); 
       iTween.RotateTo(gameObject,new Vector3(10,0,0),10); 
} 
/// <summary>
/// Tweens the camera back to its throwing pose over two seconds and re-enables throwing after one
/// scaled second; it is started when the scoreboard is dismissed.
/// </summary>
public IEnumerator cam_back()
{
       iTween.MoveTo(gameObject,new Vector3(-817,95,-1180),2);
     iTween.RotateTo(gameObject,new Vector3(5,0,0),2);
yield return new WaitForSeconds(1);
canplay=true; 
} 
/// <summary>
/// Animates machine1 down and up twice at two z positions, starting each pair one second apart;
/// regen waits one second for it before reading the pins.
/// </summary>
public IEnumerator machine_move()
{
        iTween.MoveTo(machine1,new Vector3(-804,80,1186.8f),1); 
yield return new WaitForSeconds(1);
        // This raise and the next lower start in the same frame, with no wait between them.
        iTween.MoveTo(machine1,new Vector3(-804,151,1186.8f),1); 

        iTween.MoveTo(machine1,new Vector3(-804,80,1193),1); 
yield return new WaitForSeconds(1);
        iTween.MoveTo(machine1,new Vector3(-804,151,1193),1); 


}

     /// <summary>
     /// Draws every screen. Game over takes precedence over pause, and pause over the in-game HUD,
     /// the popups and the scoreboard.
     /// </summary>
     public void OnGUI () {      

		// Scale factors from the 1280x800 layout to the screen: 1920x1080 gives rx 1.5 and ry
		// 1.35.
		float rx = Screen.width / native_width; 
		float ry = Screen.height / native_height; 
           GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
            
  // Declares the winner by comparing the totals computed when the scoreboard was last drawn.
  if(isgo==true){    
              gameover.SetActive(true); 
          if(total1>total2) 
GUI.Label(new Rect(0, 310, native_width, 100),PlayerPrefs.GetString("name1")+" WINS",winLabelStyle); 
              else if(total1<total2) 
GUI.Label(new Rect(0, 310, native_width, 100), PlayerPrefs.GetString("name2")+" WINS",winLabelStyle); 
              else if(total1==total2) 
GUI.Label(new Rect(0, 310, native_width, 100), "GAME DRAW...",winLabelStyle); 
             GUI.Label(new Rect(190, 400, 450, 100),PlayerPrefs.GetString("name1")+" : "+total1,headerStyle); 
             GUI.Label(new Rect(640, 400, 450, 100),PlayerPrefs.GetString("name2")+" : "+total2,headerStyle); 
              // The menu and restart buttons reset timeScale first, because it persists into the
              // loaded scene.
              if (GUI.Button(new Rect(320,530, 242, 110),"", mmenu)) {  
                  flick=false; 
                  movenow=false; 
			Time.timeScale=1; 
			if(PlayerPrefs.GetInt("sound")==0)                 
                  GetComponent<AudioSource>().PlayOneShot(hit_sound);                
				 Application.LoadLevel("menu"); 

              }    

              if (GUI.Button(new Rect(700,530, 242, 110),"", restart)) {  
			Time.timeScale=1;
			if(PlayerPrefs.GetInt("sound")==0)                 
                transform.GetComponent<AudioSource>().PlayOneShot(hit_sound);   
             Application.LoadLevel(Application.loadedLevelName);  
              }    
     } 
    else if(isgp==true) 
     { 
         // The pause panel is shown whenever isgp is set; it is hidden again by resume or by
         // Escape in Update.
         gamepaused.SetActive(true); 
              if (GUI.Button(new Rect(230,420, 242, 110),"", mmenu)) {  
            Time.timeScale=1; 
			if(PlayerPrefs.GetInt("sound")==0)                 
                transform.GetComponent<AudioSource>().PlayOneShot(hit_sound);                
			Application.LoadLevel("menu");   
              }    

              if (GUI.Button(new Rect(510,420, 242, 110),"", restart)) {  
            Time.timeScale=1; 
			if(PlayerPrefs.GetInt("sound")==0)                 
                transform.GetComponent<AudioSource>().PlayOneShot(hit_sound);                
              Application.LoadLevel(Application.loadedLevelName);
              }    
              if (GUI.Button(new Rect(820,420, 242, 110),"", resume)) {  
			if(PlayerPrefs.GetInt("sound")==0)                 
                transform.GetComponent<AudioSource>().PlayOneShot(hit_sound);                
				isgp=false; 

                      gamepaused.SetActive(false); 
			    Time.timeScale=1;  
              }  
     } 
else    
    { 

        // The help overlay covers the screen until tapped, and the tap writes "ft" so that Start
        // skips the overlay later.
        if(help_show==true) 
        { 
        	GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark,ScaleMode.StretchToFill,true, 0.0F); 
GUI.DrawTexture(new Rect(0,0,native_width,native_height),help_bg);  
           
            if(GUI.Button(new Rect(0,0,native_width,native_height),"",labelStyle)) 
            {  
                help_show=false;  
                PlayerPrefs.SetInt("ft",1); 
            }

        }  
        // The scoreboard appears after a result popup, which froze time. A tap anywhere unfreezes
        // time and starts cam_back, which restores throwing.
        if(show_score==true)     
        {   
            GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark,ScaleMode.StretchToFill,true,0);  
           if(GUI.Button(new Rect(0,0,native_width,native_height),"",labelStyle))
           { 
               show_score=false; 
			Time.timeScale=1;  
            StartCoroutine(cam_back());  
           }   
            score_calculator();  
            // The player who just threw gets the starred score panel.
            if(p1_threw==true)  
            {
               GUI.DrawTexture(new Rect(160,100,960,203),sc1_star,ScaleMode.StretchToFill,true,0);  
               GUI.DrawTexture(new Rect(160,426,960,203),sc2,ScaleMode.StretchToFill,true,0);  
            } 
            else  
            {
               GUI.DrawTexture(new Rect(160,100,960,203),sc1,ScaleMode.StretchToFill,true,0);  
               GUI.DrawTexture(new Rect(160,426,960,203),sc2_star,ScaleMode.StretchToFill,true,0);    
            }
GUI.Label(new Rect(300,95,110,131),PlayerPrefs.GetString("name1"),labelStyle);
GUI.Label(new Rect(300,421,110,131),PlayerPrefs.GetString("name2"),labelStyle); 


            for(int x=0;x<10;x++) 
            { 
            // The ten frame columns are 76 units apart from x=266, so frame ten sits at 950. Each
            // column shows both balls and the frame's base pins without bonus.
            GUI.Label(new Rect(266+(x*76),188,36,33),score1[x].ToString(),smallScoreStyle);  
            GUI.Label(new Rect(266+(x*76)+37,188,36,33),score11[x].ToString(),smallScoreStyle);  
            GUI.Label(new Rect(266+(x*76),215,75,55),tscore1[x].ToString(),labelStyle);  
            GUI.Label(new Rect(266+(x*76),513,36,33),score2[x].ToString(),smallScoreStyle);  
            GUI.Label(new Rect(266+(x*76)+37,513,36,33),score22[x].ToString(),smallScoreStyle);  
            GUI.Label(new Rect(266+(x*76),540,75,55),tscore2[x].ToString(),labelStyle);      
            } 
GUI.Label(new Rect(1025,180,75,88),total1.ToString(),labelStyle);   
GUI.Label(new Rect(1025,505,75,88),total2.ToString(),labelStyle);  
        }
        else 
        { 
           // Pause sets the "add" preference to 1 and freezes time.
           if(GUI.Button(new Rect(50,150,100,100),"",pause))
           {  
               PlayerPrefs.SetInt("add",1);
			Time.timeScale=0;  
             isgp=true; 
           } 
       if(p1turn==true) 
       { 
        GUI.DrawTexture(new Rect(0,10,score_bg_left_wari.width,score_bg_left_wari.height),score_bg_left_wari); 
        GUI.DrawTexture(new Rect(native_width-score_bg_rite.width,10,score_bg_rite.width,score_bg_rite.height),score_bg_rite); 
       } 
       else 
       { 
        GUI.DrawTexture(new Rect(0,10,score_bg_left.width,score_bg_left.height),score_bg_left,ScaleMode.StretchToFill,true,0); 
        GUI.DrawTexture(new Rect(native_width-score_bg_rite_wari.width,10,score_bg_rite_wari.width,score_bg_rite_wari.height),score_bg_rite_wari,ScaleMode.StretchToFill,true,0); 
       } 
        GUI.Label(new Rect(0,10,220,131),PlayerPrefs.GetString("name1"),headerStyle); 
            GUI.Label(new Rect(1060,10,220,131),PlayerPrefs.GetString("name2"),headerStyle); 
          GUI.Label(new Rect(225,10,110,131),total1.ToString(),headerStyle); 
            GUI.Label(new Rect(945,10,110,131),total2.ToString(),headerStyle); 
GUI.DrawTexture(new Rect(640-frame_bg.width/2,10,frame_bg.width,70),frame_bg);  
        // The frame number is the on-turn player's frame index plus one.
        if(p1turn==true)
          GUI.Label(new Rect(0,10,native_width,70),"FRAME : "+(wari1+1),labelStyle); 
          else
         GUI.Label(new Rect(0,10,native_width,70),"FRAME : "+(wari2+1),labelStyle); 
              // Only one popup grows at a time, in the order spare, strike, pin count.
              if(spare_show==true) 
              { 
                  // Each OnGUI call adds half a scaled frame time. Mathf.Lerp clamps at 1, so once
                  // popup_scale reaches 1 the width equals the texture width exactly and the
                  // equality test below succeeds.
                  popup_scale=popup_scale+Time.deltaTime/2;  
        popup_width = Mathf.Lerp(0, spare.width, popup_scale);  
        popup_height = Mathf.Lerp(0, spare.height, popup_scale);  
                  GUI.DrawTexture(new Rect(native_width/2-popup_width/2,native_height/2-popup_height/2,popup_width,popup_height),spare);    
                  if(popup_width==spare.width)  
                  {
                      spare_show=false; 
                      popup_scale=0;  
			// Freezing time here stops the ball and the coroutines until the scoreboard is
			// dismissed.
			Time.timeScale=0;  
                      show_score=true;  
                  }
              } 
              else if(strike_show==true)  
              {   
                  popup_scale=popup_scale+Time.deltaTime/2;  
        popup_width = Mathf.Lerp(0, strike.width, popup_scale);  
        popup_height = Mathf.Lerp(0, strike.height, popup_scale);  
                  GUI.DrawTexture(new Rect(native_width/2-popup_width/2,native_height/2-popup_height/2,popup_width,popup_height),strike);    
                  if(popup_width==strike.width)  
                  {
                      strike_show=false; 
                      popup_scale=0;  
			Time.timeScale=0;  
                      show_score=true;  
                  } 
              }  
              else if(pin_show==true)   
              {   
                  popup_scale=popup_scale+Time.deltaTime/2;  
        // The texture index is the pins knocked so far this frame. pin_show is set only when at
        // least one pin is still standing, so the index stays from 0 to 9 within the ten slots.
        popup_width = Mathf.Lerp(0, pc[10-remaining].width, popup_scale);  
        popup_height = Mathf.Lerp(0, pc[10-remaining].height, popup_scale);  
                  GUI.DrawTexture(new Rect(native_width/2-popup_width/2,native_height/2-popup_height/2,popup_width,popup_height),pc[10-remaining]);    
                  if(popup_width==pc[10-remaining].width)  
                  {
                      pin_show=false; 
                      popup_scale=0;  
			Time.timeScale=0;   
                      show_score=true;  
                  }  
              }  
        } 
    
    }
} 
 }
