// Stand-in for the NGUI UI kit: grids place their children in a row or column; scrolling has no drag or drawing.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public bool horizontal = true;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    // Places the active children one cell apart, in child order.
    public void Reposition()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = horizontal ? new Vector3(index * cellWidth, 0f, 0f) : new Vector3(0f, -index * cellHeight, 0f);
                index++;
            }
        }
    }
}

public class UIBetterGrid : UIGrid
{
    public void SortBasedOnScrollMovement()
    {
        Reposition();
    }
}

public class UIScrollView : MonoBehaviour
{
    private Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.localPosition;
    }

    // Scrolls back to where the view started.
    public void ResetPosition()
    {
        transform.localPosition = startPosition;
    }
}

public class UICenterOnChild : MonoBehaviour
{
}

// Moves its object toward target each frame; on arrival it disables itself and calls onFinished.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public System.Action onFinished;

    void Update()
    {
        Vector3 position = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(10f * Time.unscaledDeltaTime));
        bool arrived = Vector3.Distance(position, target) < 0.1f;
        transform.localPosition = arrived ? target : position;
        if (arrived)
        {
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
}
