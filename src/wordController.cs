/*
 * Moves a word up and down between two heights through its Rigidbody2D velocity, reversing at each
 * end. It also tracks, in isOnZone, whether the word overlaps a collider tagged "zone".
 * setNewRandomPosition jumps the word to a random height between the two ends.
 */
using UnityEngine;

public class wordController : MonoBehaviour
{
    [SerializeField] public float speed;
    private int screenHeight;
    private int screenWidth;
    private RectTransform _transform = null;
    private Rigidbody2D rigidbody2D;
    [SerializeField] private Vector2 startingPoint;
    [SerializeField] private Vector2 endingPoint;
    [SerializeField] private int direction = 1;
    [SerializeField] private float epsilon = 0.05f;
    [SerializeField] public bool isOnZone = false;

    // Start is called before the first frame update
    void Start()
    {
        _transform = GetComponent<RectTransform>();
        screenHeight = Screen.currentResolution.height;
        screenWidth = Screen.currentResolution.width;
        rigidbody2D = GetComponent<Rigidbody2D>();
        endingPoint.x = 0;
        // The integer division means a 1080-high display gives ends at y = 270 and y = -270, with
        // x = 0.
        endingPoint.y = -screenHeight /4;
        startingPoint.x = 0;
        startingPoint.y = screenHeight /4;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        Vector2 pos = new Vector2(_transform.position.x, _transform.position.y);

        // Turns once the word reaches or passes the end it is heading for.
        if (direction == -1)
        {
            if (_transform.anchoredPosition.y <= endingPoint.y)
            {
                direction *= -1;
            }
        }

        if (direction == 1)
        {
            if (_transform.anchoredPosition.y >= startingPoint.y)
            {
                direction *= -1;
            }
        }

        // Mathf.Lerp(0, speed, 0.8f) equals 0.8 × speed, so a speed of 100 gives ±80. Direction 1
        // heads up toward startingPoint.
        rigidbody2D.velocity = new Vector2(0,direction * Mathf.Lerp(0, speed, 0.8f));
    }

    public void setNewRandomPosition()
    {
        float percentage = Random.Range(0f, 1f);
        // A percentage of 0 gives endingPoint and 1 gives startingPoint. For example, 0.25 with
        // ends at ±270 gives y = 67.5 − 202.5 = −135.
        Vector2 ans = startingPoint * percentage + (1-percentage) * endingPoint;
        _transform.anchoredPosition = ans;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Leaving any zone clears the flag, even if another zone still overlaps.
        if (collision.gameObject.tag == "zone")
        {
            isOnZone = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "zone")
        {
            isOnZone = false;
        }
    }



}
