/*
 * Draws a sagging cable between two objects as a quadratic Bezier curve whose far end slides from
 * start to end over drawTime. A thinner child line on a higher sorting order traces the same curve
 * only up to the progress fraction. The patch-in sound plays once, on the first draw.
 */
using UnityEngine;

public class CableRenderer : MonoBehaviour
{
    public GameObject start;
    public GameObject end;
    public float drawTime = 1f;
    public Color progressColor = Color.blue;
    public float progress = 0f;
    public float sagginess = 3f;
    public int bezierPoints = 100;
    [FMODUnity.EventRef]
    public string cablePatchIn;

    public float width = 1f;

    Vector3 fuzzFactor;
    float startTime;
    LineRenderer lineRenderer;
    GameObject progressObj;
    LineRenderer progressLineRenderer;
    bool isPatchSoundOn = false;
    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
        // Every curve point is shifted by this z offset, random between 1 and 1.5 per cable, so
        // cables sit at different depths.
        fuzzFactor = new Vector3(0f, 0f, 1f + Random.value / 2);

        lineRenderer = GetComponent<LineRenderer>();
        // The progress line lives on its own child object because each LineRenderer draws a single
        // line.
        progressObj = new GameObject("Progress", typeof(LineRenderer));
        progressObj.transform.parent = transform;
        progressLineRenderer = progressObj.GetComponent<LineRenderer>();

        lineRenderer.SetPosition(0, start.transform.position);
        lineRenderer.SetPosition(1, start.transform.position);

        progressLineRenderer.SetPosition(0, start.transform.position);
        progressLineRenderer.SetPosition(1, start.transform.position);

        progressLineRenderer.material = lineRenderer.material;
        progressLineRenderer.startColor = progressColor;
        progressLineRenderer.endColor = progressColor;
        progressLineRenderer.sortingOrder = 1;

        progressLineRenderer.startWidth = 0.6f * lineRenderer.startWidth;
        progressLineRenderer.endWidth = 0.6f * lineRenderer.endWidth;
    }

    // Update is called once per frame
    void Update()
    {
        /* max is the lower of the two heights to prevent the line
         * from clipping on the way down to the next cable end
         */

        float t = Time.time - startTime;

        Vector3 mid = (start.transform.position + end.transform.position) / 2 - fuzzFactor;
        // The control point sits sagginess below the lower end: ends at y 2 and 5 with sagginess 3
        // give a control y of -1.
        mid.y = Mathf.Min(start.transform.position.y, end.transform.position.y) - sagginess;

        // Vector3.Lerp clamps its fraction, so after drawTime the curve's end stays at the end
        // object.
        DrawBezier(lineRenderer, start.transform.position - fuzzFactor, mid,
                Vector3.Lerp(start.transform.position, end.transform.position, t / drawTime) - fuzzFactor, 1);
        DrawBezier(progressLineRenderer, start.transform.position - fuzzFactor, mid,
                Vector3.Lerp(start.transform.position, end.transform.position, t / drawTime) - fuzzFactor, Mathf.Clamp(progress, 0f, 1f));

    }

    public bool isDone() {
        // An inactive cable never reports done; an active one is done once drawTime has passed
        // since Start.
        if (!gameObject.activeSelf) return false;

        return Time.time - startTime > drawTime;
    }

    void DrawBezier(LineRenderer line, Vector3 p1, Vector3 p2, Vector3 p3, float progress) {
        // Point count is truncated: 100 points at progress 0.37 gives 37. Since t is divided by
        // bezierPoints-1, those points cover the first part of the full curve rather than
        // stretching over it.
        line.positionCount = (int)(bezierPoints * progress);

        /* x = (1-t)^2 * p(x1) + 2t(1-t) p(x2) + t^2 p(x3) */
        /* y = (1-t)^2 * p(y1) + 2t(1-t) p(y2) + t^2 p(y3) */
        for (int i = 0; i < line.positionCount; i++) {
            float t = (float)i / (bezierPoints-1);

            Vector3 duo1, duo2;
            // Lerping between two lerps with the same t is the quadratic Bezier formula above.
            duo1 = (Vector3.Lerp(p1, p2, t));
            duo2 = (Vector3.Lerp(p2, p3, t));
            line.SetPosition(i, Vector3.Lerp(duo1, duo2, t));
        }

        if (!isPatchSoundOn) {
            FMODUnity.RuntimeManager.PlayOneShot(cablePatchIn, transform.position);
            isPatchSoundOn = true;
        }
    }

    public void SetStartAndEnd(GameObject Start, GameObject End) {
        start = Start;
        end = End;
    }
}
