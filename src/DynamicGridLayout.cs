/*
 * Sets GridLayoutGroup cell sizes so that the given counts fill the RectTransform. Resize is run
 * from the component's context menu and also works in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GridLayoutGroup))]
[ExecuteInEditMode]
public class DynamicGridLayout : MonoBehaviour
{
    public int column;
    public int row;

    private GridLayoutGroup gridLayout;
    private RectTransform rectTransform;

    private void Awake()
    {
        // ExecuteInEditMode lets Awake cache these in the editor, and Resize depends on them.
        gridLayout = GetComponent<GridLayoutGroup>();
        rectTransform = GetComponent<RectTransform>();
    }

    private void Update()
    {
    }

    [ContextMenu("Resize")]
    private void Resize()
    {
        // Cell width divides the width left after padding and gaps by row. For example, width 500,
        // padding 10+10, spacing 20 and row 3 give (500-20-40)/3 ≈ 146.7.
        float cw = (rectTransform.rect.width - (gridLayout.padding.left + gridLayout.padding.right) - (gridLayout.spacing.x * (row - 1))) / row;
        float ch = (rectTransform.rect.height - (gridLayout.padding.top + gridLayout.padding.bottom) - (gridLayout.spacing.y * (column - 1))) / column;
        gridLayout.cellSize = new Vector2(cw, ch);
    }
}
