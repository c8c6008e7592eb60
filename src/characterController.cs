/*
 * Moves the player's Rigidbody2D from the axis inputs and, on space, calls activate on every
 * activable found within actionRadius. Input is ignored while a GameManager.ChangeState broadcast
 * of true is in effect.
 */
using UnityEngine;
using UnityEngine.Events;

public class characterController : MonoBehaviour
{

    [SerializeField] float speed;
    [SerializeField] float actionRadius;
    Rigidbody2D rigidbody2D;

    [SerializeField] bool _disabled = false;

    bool spoken = false;

    // Start is called before the first frame update
    void Start()
    {
        rigidbody2D = GetComponent<Rigidbody2D>();
        GameManager.ChangeState += changeState;
    }

    // Update is called once per frame
    void Update()
    {
        var moveHorizontal = Input.GetAxis("Horizontal");
        var moveVertical = Input.GetAxis("Vertical");
        if(!_disabled &&  Input.GetKeyDown(KeyCode.Space))
        {
            Action();
        }

    }
    void FixedUpdate()
    {
        var horizontalSpeed = speed;
        var verticalSpeed = horizontalSpeed;
        if (!_disabled)
        {
            // A Lerp from 0 at 0.8 just scales by 0.8: a speed of 5 with full right input gives a
            // velocity of (4, 0), and a full diagonal gives (4, 4).
            rigidbody2D.velocity = new Vector2(Mathf.Lerp(0,Input.GetAxis("Horizontal") *horizontalSpeed,0.8f),Mathf.Lerp(0,Input.GetAxis("Vertical") *verticalSpeed,0.8f));
        }
        else
        {
            // While disabled, the body is stopped outright instead of coasting.
            rigidbody2D.velocity = new Vector2(0, 0);   
        }
    }

    void Action()
    {
        spoken = true;
        LayerMask mask = LayerMask.NameToLayer("activables");
        // The circle query is not filtered by layer, so any activable in range fires, and several
        // can fire from one press.
        Collider2D[] collidersAround = Physics2D.OverlapCircleAll(this.transform.position,actionRadius);
        for(int i=0;i<collidersAround.Length;i++)
        {
            activable potentialActivable = collidersAround[i].gameObject.GetComponent<activable>();
            if(potentialActivable!= null)
            {
                Debug.Log("We have activable object");
                potentialActivable.activate();
            }
        }
        
    }

    
    void changeState(bool state)
    {
        _disabled = state;
    }
}
