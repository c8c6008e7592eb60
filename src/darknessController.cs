/*
 * Slides a UI element between two anchored positions each frame, according to the anxiety level
 * read as a percentage. Start picks the two points from _darknessID. IDs 1–4 run along the four
 * screen diagonals, and also rotate the element to match. IDs 5–8 start just beyond the right,
 * left, bottom or top edge and move inward. Any other ID keeps the serialized points. Update then
 * blends between the points: level 0 sits at startingPoint and level 100 sits at endingPoint.
 */
using UnityEngine;


public class darknessController : MonoBehaviour
{
    private RectTransform _transform = null;
    [SerializeField] private AnxietyManager _anxietyManager;
    [SerializeField] private Vector2 startingPoint;
    [SerializeField] private Vector2 endingPoint;
    [SerializeField] private int _darknessID;
    private float currentPercentage;
    private float lastDistance;
    private int screenHeight;
    private int screenWidth;
    [SerializeField] public float distanceOfDiagonalMax = 100;
    [SerializeField] public float distanceOfHorizontalAndVerticalMax = 100;
    [SerializeField] public float distanceOfDiagonalMin = 100;
    [SerializeField] public float distanceOfHorizontalAndVerticalMin = 500;



    // Start is called before the first frame update
    void Start()
    {
        _transform = GetComponent<RectTransform>();
        screenHeight = Screen.currentResolution.height;
        screenWidth = Screen.currentResolution.width;
        // The angle is the diagonal's slope in degrees. For a 1920x1080 display it is
        // atan(1080/1920) ≈ 29.36°, so IDs 1 and 4 rotate to about 60.64° and IDs 2 and 3 to about
        // 119.36°.
        float rad = Mathf.Atan((float)screenHeight / screenWidth);
        float angle = 180f / Mathf.PI * rad;
        switch (_darknessID)
        {
            case 1:
                _transform.eulerAngles = new Vector3(0, 0, 90 - angle);
                // A unit vector toward the upper right. At 1920x1080 it is about (0.872, 0.490),
                // so a diagonal max of 100 starts the element at about (87.2, 49.0).
                Vector2 direction1 = new Vector2(screenWidth, screenHeight);
                direction1 = direction1.normalized;
                endingPoint = direction1 * distanceOfDiagonalMin;
                startingPoint = direction1 * distanceOfDiagonalMax;

                break;
            case 2:
                _transform.eulerAngles = new Vector3(0, 0, 90 + angle);
                Vector2 direction2 = new Vector2(-screenWidth, screenHeight);
                direction2 = direction2.normalized;
                endingPoint = direction2 * distanceOfDiagonalMin;
                startingPoint = direction2 * distanceOfDiagonalMax;
                break;
            case 3:

                _transform.eulerAngles = new Vector3(0, 0, 90 + angle);
                Vector2 direction3 = new Vector2(screenWidth, -screenHeight);
                direction3 = direction3.normalized;
                endingPoint = direction3 * distanceOfDiagonalMin;
                startingPoint = direction3 * distanceOfDiagonalMax;
                break;
            case 4:

                _transform.eulerAngles = new Vector3(0, 0, 90 - angle);
                Vector2 direction4 = new Vector2(-screenWidth, -screenHeight);
                direction4 = direction4.normalized;
                endingPoint = direction4 * distanceOfDiagonalMin;
                startingPoint = direction4 * distanceOfDiagonalMax;
                break;
            case 5:
                // Edge cases start half the screen plus half the element's own size away from the
                // anchor. The integer division truncates, so a width of 1365 gives 682, not 682.5.
                endingPoint.x = distanceOfHorizontalAndVerticalMin;
                endingPoint.y = 0;
                startingPoint.x = screenWidth / 2 + _transform.rect.width / 2;
                startingPoint.y = 0;
                break;
            case 6:
                endingPoint.x = -distanceOfHorizontalAndVerticalMin;
                endingPoint.y = 0;
                startingPoint.x = -screenWidth / 2 - _transform.rect.width / 2;
                startingPoint.y = 0;
                break;
            case 7:
                endingPoint.x = 0;
                endingPoint.y = -distanceOfHorizontalAndVerticalMin;
                startingPoint.x = 0;
                startingPoint.y = -screenHeight / 2 - _transform.rect.height / 2;
                break;
            case 8:
                endingPoint.x = 0;
                endingPoint.y = distanceOfHorizontalAndVerticalMin;
                startingPoint.x = 0;
                startingPoint.y = screenHeight / 2 + _transform.rect.height / 2;

                break;
            default:
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {

        currentPercentage = _anxietyManager.getAnxietyLevel();
        // A linear blend that is not clamped. For example, level 25 gives 0.75 × startingPoint +
        // 0.25 × endingPoint, and levels above 100 or below 0 push the element past either point.
        Vector2 ans = startingPoint * (1 - currentPercentage / 100) + currentPercentage / 100 * endingPoint;
        _transform.anchoredPosition = ans;
    }
}
