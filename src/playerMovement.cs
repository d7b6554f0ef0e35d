/*
 * Drives the locally owned networked ship and shares game state with other players through Photon
 * RPCs. On each physics step the owner applies thrust and rotation from input. When activeRPC is
 * set, it sends the values that ParsingcallRpc stored. While its score is nonzero, it broadcasts
 * that score. Receiving clients add alien counts to one of eighteen planet counters. Every client
 * records incoming scores, ranks a sorted copy and stores the local rank in positionInGame. The
 * static fields are shared by all ship instances.
 */
using Photon.Pun;
using UnityEngine;

public class playerMovement : MonoBehaviour
{
    /// <summary>
    /// Units per second at full forward axis, scaled in Thrust by Time.deltaTime and the axis
    /// value.
    /// </summary>
    public float mvtspeed = 2000f; 
    /// <summary>
    /// Degrees per second at full axis, used for yaw, pitch and roll alike.
    /// </summary>
    public float turnspeed = 200;

    PhotonView PV;
    CharacterController myCC;

    public GameObject mycam;

   
    /// <summary>
    /// Other code sets this to ask for one send of parsedvalue and planets, and FixedUpdate clears
    /// it after sending.
    /// </summary>
    public static bool activeRPC = false;
    public static int parsedvalue;
    public static int planets;

    private Transform mvt;

    /// <summary>
    /// The owned ship sets this to PhotonPlayer.myNumberInRoom in Start, and each score RPC
    /// replaces it with the 1-based rank.
    /// </summary>
    public static int positionInGame;

    void Awake()
    {
        mvt = transform;
    }
    

  void Start()
    {
        PV = GetComponent<PhotonView>();
        myCC = GetComponent<CharacterController>();

        CameraWork _cameraWork = this.gameObject.GetComponent<CameraWork>();

        if (_cameraWork != null)
        {
            // Only the owner's copy starts CameraWork following and activates mycam, and only when
            // a CameraWork component exists.
            if (PV.IsMine)
            {
                _cameraWork.OnStartFollowing();
                mycam.SetActive(true);
                positionInGame = PhotonPlayer.myNumberInRoom;
            }
        }
    }
  
    void FixedUpdate()
    {
        // Input and outgoing RPCs run only for the owner. In FixedUpdate, Time.deltaTime returns
        // the fixed step.
        if (PV.IsMine)
        {
            Thrust();
            Turn();
         
            if (activeRPC)
            {
                // Sent to other clients only, where RPC_SyncronisedAliens adds the amount to the
                // given planet's counter.
                PV.RPC("RPC_SyncronisedAliens", RpcTarget.Others, parsedvalue, planets);
                activeRPC = false;
            }

            // Sent on every physics step while the score is nonzero, not only when it changes, and
            // a zero score is never broadcast.
            if (score.scorecount != 0)
            {
                PV.RPC("RPC_SynchronizedScore", RpcTarget.All, PhotonPlayer.myNumberInRoom, score.scorecount);
            }
        }
        
    }

    void Turn()
    {
        // MainMenu.Keyboard chooses Pitch1 and Roll1 when true and Pitch2 and Roll2 otherwise,
        // while yaw reads Horizontal in both cases. For example, turnspeed 200 with a 0.02 s step
        // at full axis gives 4 degrees per step.
        if (!MainMenu.Keyboard)
        {
            float yaw = turnspeed * Time.deltaTime * Input.GetAxis("Horizontal");
            float pitch = turnspeed * Time.deltaTime * Input.GetAxis("Pitch2");
            float roll = turnspeed * Time.deltaTime * Input.GetAxis("Roll2");
            mvt.Rotate(pitch,yaw,roll);
        }
        else
        {
            float yaw = turnspeed * Time.deltaTime * Input.GetAxis("Horizontal");
            float pitch = turnspeed * Time.deltaTime * Input.GetAxis("Pitch1");
            float roll = turnspeed * Time.deltaTime * Input.GetAxis("Roll1");
            mvt.Rotate(pitch,yaw,roll);
        }
    }
    


    void Thrust()
    {
        // Only positive Vertical input moves the ship, so there is no reverse. For example, 2000 ×
        // 0.02 × 0.5 moves it 20 units along forward.
        if (Input.GetAxis("Vertical") > 0.0f)
        {
            mvt.position += mvt.forward * mvtspeed * Time.deltaTime * Input.GetAxis("Vertical");
        }
       
    }

    /// <summary>
    /// Only stores the values, so callers must also set activeRPC for FixedUpdate to send them.
    /// </summary>
    public static void ParsingcallRpc(int amount, int planet)
    {
        parsedvalue = amount;
        planets = planet;
    }

    /// <summary>
    /// Planets 1 to 18 each have their own counter, and other planet numbers are ignored. A counter
    /// at zero is first refilled from its AliensRequiredSet. For example, counter 0, set value 10
    /// and amount 2 give 12.
    /// </summary>
    [PunRPC]
    void RPC_SyncronisedAliens(int amount, int planet)
    {
        switch (planet)
        {
            case 1:
                if (conquer1.AliensRequired == 0)
                {
                    conquer1.AliensRequired += conquer1.AliensRequiredSet;
                }
                conquer1.AliensRequired += amount;
                break;
            
            case 2:
                if (conquer2.AliensRequired == 0)
                { 
                    conquer2.AliensRequired += conquer2.AliensRequiredSet;
                }
                conquer2.AliensRequired += amount;
                break;
            
            case 3:
                if (conquer3.AliensRequired == 0)
                {
                    conquer3.AliensRequired += conquer3.AliensRequiredSet;
                }
                conquer3.AliensRequired += amount;
                break;
            
            case 4:
                if (conquer4.AliensRequired == 0)
                {
                    conquer4.AliensRequired += conquer4.AliensRequiredSet;
                }
                conquer4.AliensRequired += amount;
                break;
            
            case 5:
                if (conquer5.AliensRequired == 0)
                {
                    conquer5.AliensRequired += conquer5.AliensRequiredSet;
                }
                conquer5.AliensRequired += amount;
                break;
            
            case 6:
                if (conquer6.AliensRequired == 0)
                {
                    conquer6.AliensRequired += conquer6.AliensRequiredSet;
                }
                conquer6.AliensRequired += amount;
                break;
            
            case 7:
                if (conquer7.AliensRequired == 0)
                {
                    conquer7.AliensRequired += conquer7.AliensRequiredSet;
                }
                conquer7.AliensRequired += amount;
                break;
            
            case 8:
                if (conquer8.AliensRequired == 0)
                {
                    conquer8.AliensRequired += conquer8.AliensRequiredSet;
                }
                conquer8.AliensRequired += amount;
                break;
            
            case 9:
                if (conquer9.AliensRequired == 0)
                {
                    conquer9.AliensRequired += conquer9.AliensRequiredSet;
                }
                conquer9.AliensRequired += amount;
                break;
            
            case 10:
                if (conquer10.AliensRequired == 0)
                {
                    conquer10.AliensRequired += conquer10.AliensRequiredSet;
                }
                conquer10.AliensRequired += amount;
                break;
            
            case 11:
                if (conquer11.AliensRequired == 0)
                {
                    conquer11.AliensRequired += conquer11.AliensRequiredSet;
                }
                conquer11.AliensRequired += amount;
                break;
            
            case 12:
                if (conquer12.AliensRequired == 0)
                {
                    conquer12.AliensRequired += conquer12.AliensRequiredSet;
                }
                conquer12.AliensRequired += amount;
                break;
            
            case 13:
                if (conquer13.AliensRequired == 0)
                {
                    conquer13.AliensRequired += conquer13.AliensRequiredSet;
                }
                conquer13.AliensRequired += amount;
                break;
            
            case 14:
                if (conquer14.AliensRequired == 0)
                {
                    conquer14.AliensRequired += conquer14.AliensRequiredSet;
                }
                conquer14.AliensRequired += amount;
                break;
            
            case 15:
                if (conquer15.AliensRequired == 0)
                {
                    conquer15.AliensRequired += conquer15.AliensRequiredSet;
                }
                conquer15.AliensRequired += amount;
                break;
            
            case 16:
                if (conquer16.AliensRequired == 0)
                {
                    conquer16.AliensRequired += conquer16.AliensRequiredSet;
                }
                conquer16.AliensRequired += amount;
                break;
            
            case 17:
                if (conquer17.AliensRequired == 0)
                {
                    conquer17.AliensRequired += conquer17.AliensRequiredSet;
                }
                conquer17.AliensRequired += amount;
                break;
            
            case 18:
                if (conquer18.AliensRequired == 0)
                {
                    conquer18.AliensRequired += conquer18.AliensRequiredSet;
                }
                conquer18.AliensRequired += amount;
                break;
        }
    }

   /// <summary>
   /// Returns true when elements 0 to l are strictly descending, stopping at the first pair that is
   /// not. The caller passes Length - 1, so arr[i + 1] stays in bounds. For example, {9,5,2} with l
   /// 2 returns true.
   /// </summary>
   bool isSorted(int[] arr, int l)
   {
       int i = 0;
       for (i = 0; i < l; i++)
           if (arr[i] <= arr[i + 1])
               break;
       
       return (i == l);
   }

    [PunRPC]
    private void RPC_SynchronizedScore(int i, int score)
    {
        // Drops the update when the scores array is absent or the player number falls outside it.
        if (PhotonPlayer.scores == null || i < 0 || i >= PhotonPlayer.scores.Length)
        {
            return;
        }

        PhotonPlayer.scores[i] = score;
        // A copy, so the sort below leaves PhotonPlayer.scores indexed by player number.
        int[] scoresSorted = (int[])PhotonPlayer.scores.Clone();
        
        int l = scoresSorted.Length;

        // ScoreBoard.quickSort puts higher scores first, matching the order isSorted checks.
        if (!isSorted(scoresSorted, l - 1))
        {
            ScoreBoard.quickSort(scoresSorted, 0, l - 1);
        }

        // findMe returns the first index holding the local score.scorecount, or l if that score is
        // absent, and adding 1 turns the index into a rank. For example, the sorted copy
        // {30,20,10} with a local score of 20 gives position 2, and tied scores share the better
        // place.
        positionInGame = ScoreBoard.findMe(scoresSorted, l) + 1;



    }
  

   
    
    

}
