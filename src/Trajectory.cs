/*
 * Draws an aiming line from the object tagged Holder, plus a short second line from where that aim
 * meets a Wall-layer collider. The upgrade level from TrajectoryData sets how far the first line
 * reaches. Level 0 puts both ends at the holder, levels 1 and 2 reach 1 and 2 units along the ray,
 * and level 3 and above reach the hit point. Above level 3, the second line is also given width.
 * Lines show only while PlayerController.clickedOn is set and the game is not paused. The hitPoint
 * object is moved to each raycast hit and carries the second LineRenderer.
 */
using UnityEngine;

public class Trajectory : MonoBehaviour
{
    [SerializeField] private GameObject hitPoint;
    private LineRenderer renderer;
    private LineRenderer reflectionRenderer;
    /// <summary>
    /// Read only in Start, so a change to the saved value shows after the scene reloads.
    /// </summary>
    private int upgradeLevel;

    // Start is called before the first frame update
    void Start()
    {
        renderer = GetComponent<LineRenderer>();
        reflectionRenderer = hitPoint.GetComponent<LineRenderer>();
        upgradeLevel = TrajectoryData.LoadValue();
    }

    // Update is called once per frame
    void Update()
    {
        // Lines are hidden by zero width rather than disabled, so their positions keep updating
        // below.
        if (PlayerController.clickedOn && PlayPause.paused == false)
        {
            // Level 0 never widens the main line here.
            if (upgradeLevel > 0)
            {
                renderer.endWidth = 0.05f;
                renderer.startWidth = 0.05f;
            }
            
            if (upgradeLevel > 3)
            {
                reflectionRenderer.endWidth = 0.05f;
                reflectionRenderer.startWidth = 0.05f;
            }
            else
            {
                reflectionRenderer.endWidth = 0;
                reflectionRenderer.startWidth = 0;
            }
        }
        else
        {
            renderer.endWidth = 0;
            renderer.startWidth = 0;
            reflectionRenderer.endWidth = 0f;
            reflectionRenderer.startWidth = 0f;
        }

        // Runs whether or not the lines are visible, so their ends are already placed when aiming
        // starts.
        if (GameObject.FindGameObjectWithTag("Holder") != null)
        {
            // Set before the raycast below moves hitPoint, so the second line starts at the
            // previous frame's hit.
            reflectionRenderer.SetPosition(0, hitPoint.transform.position);

            var mask = LayerMask.GetMask("Wall");
            var holder = GameObject.FindGameObjectWithTag("Holder");
            renderer.SetPosition(0, holder.transform.position);

            float fXOrigin = holder.transform.position.x;
            float fYOrigin = holder.transform.position.y;
            float fXPlayer = transform.position.x;
            float fYPLayer = transform.position.y;
            float fXHit = hitPoint.transform.position.x;
            float fYHit = hitPoint.transform.position.y;
            float fHolderLenght = Mathf.Sqrt(Mathf.Pow(fXOrigin - fXPlayer, 2) + Mathf.Pow(fYOrigin - fYPLayer, 2));
            // Atan only returns angles between -90° and 90°, so the sign of the x difference is
            // handled by the two branches below. In both branches the ray runs from the player
            // through the holder.
            float fAngle = Mathf.Atan((fYOrigin - fYPLayer) / (fXOrigin - fXPlayer));
            float fReflectionAngle = Mathf.Atan((fYPLayer - fYOrigin) / (fXOrigin - fXPlayer));
            float fRadius = GetComponent<CircleCollider2D>().radius;

            // Example: player at (0,0) and holder at (1,1) give difference (1,1), fAngle 45° and
            // length about 1.41, so the ray leaves the holder toward the upper right.
            if (transform.position.x < holder.transform.position.x)
            {
                Vector3 fwd = transform.TransformDirection(new Vector3(fHolderLenght * Mathf.Cos(fAngle), fHolderLenght * Mathf.Sin(fAngle)) * 150f);
                // Debug rays draw only in the editor and do not change the lines the player sees.
                Debug.DrawRay(transform.position, fwd, Color.green);

                // Ray2D normalizes its direction, so fHolderLenght does not change where GetPoint
                // lands. GetPoint(1f) is one unit from the holder.
                Ray2D ray = new Ray2D(new Vector2(holder.transform.position.x, holder.transform.position.y), new Vector3(fHolderLenght * Mathf.Cos(fAngle), fHolderLenght * Mathf.Sin(fAngle)));
                // Only Wall-layer colliders within 300 units count. With no hit, both lines keep
                // last frame's end points.
                RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 300f, mask);

                if (hit.collider != null)
                {
                    hitPoint.transform.position = hit.point;
                    if (upgradeLevel == 0)
                    {
                        // GetPoint(0) is the holder itself, giving a zero-length line.
                        renderer.SetPosition(1, ray.GetPoint(0));
                    }
                    else if (upgradeLevel == 1)
                    {
                        renderer.SetPosition(1, ray.GetPoint(1f));
                    }
                    else if (upgradeLevel == 2)
                    {
                        renderer.SetPosition(1, ray.GetPoint(2f));
                    }
                    else if (upgradeLevel > 2)
                    {
                        renderer.SetPosition(1, hit.point);
                    }

                    // Negating only the x part mirrors the direction, as a bounce off a vertical
                    // wall would. The origin is shifted down and left by the collider radius.
                    Ray2D secondRay = new Ray2D(new Vector2(hitPoint.transform.position.x - fRadius, hitPoint.transform.position.y - fRadius), new Vector3(-fHolderLenght * Mathf.Cos(fAngle), fHolderLenght * Mathf.Sin(fAngle)));
                    Debug.DrawRay(new Vector3(hitPoint.transform.position.x - fRadius, hitPoint.transform.position.y - fRadius), new Vector3(-fHolderLenght * Mathf.Cos(fAngle), fHolderLenght * Mathf.Sin(fAngle)), Color.red);

                    // The bounce line is always 2 units long.
                    reflectionRenderer.SetPosition(1, secondRay.GetPoint(2f));
                }
            }
            else
            {
                // Here fReflectionAngle equals -fAngle, and the negated cosine turns the direction
                // so it still runs from player through holder. For example, player (2,0) and
                // holder (1,1) give a ray toward the upper left.
                Vector3 fwd = transform.TransformDirection(new Vector3(-fHolderLenght * Mathf.Cos(fReflectionAngle), fHolderLenght * Mathf.Sin(fReflectionAngle)) * 20f);
                Debug.DrawRay(transform.position, fwd, Color.green);

                Ray2D ray = new Ray2D(new Vector2(holder.transform.position.x, holder.transform.position.y), new Vector3(-fHolderLenght * Mathf.Cos(fReflectionAngle), fHolderLenght * Mathf.Sin(fReflectionAngle)));
                // Same 300-unit, Wall-only cast as in the other branch.
                RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 300f, mask);

                if (hit.collider != null)
                {
                    hitPoint.transform.position = hit.point;
                    
                    if (upgradeLevel == 0)
                    {
                        // GetPoint(0f) is the holder itself, so level 0 shows nothing.
                        renderer.SetPosition(1, ray.GetPoint(0f));
                    }
                    else if (upgradeLevel == 1)
                    {
                        renderer.SetPosition(1, ray.GetPoint(1f));
                    }
                    else if (upgradeLevel == 2)
                    {
                        renderer.SetPosition(1, ray.GetPoint(2f));
                    }
                    else if (upgradeLevel > 2)
                    {
                        renderer.SetPosition(1, hit.point);
                    }

                    // Flips x again for the bounce. In this branch the origin is shifted down by
                    // the radius only.
                    Ray2D secondRay = new Ray2D(new Vector2(hitPoint.transform.position.x, hitPoint.transform.position.y - fRadius), new Vector3(fHolderLenght * Mathf.Cos(fReflectionAngle), fHolderLenght * Mathf.Sin(fReflectionAngle)));
                    Debug.DrawRay(new Vector3(hitPoint.transform.position.x, hitPoint.transform.position.y - fRadius), new Vector3(fHolderLenght * Mathf.Cos(fReflectionAngle), fHolderLenght * Mathf.Sin(fReflectionAngle)), Color.red);

                    // Same fixed 2-unit bounce length as the other branch.
                    reflectionRenderer.SetPosition(1, secondRay.GetPoint(2f));
                }
            }
        }
    }
}
