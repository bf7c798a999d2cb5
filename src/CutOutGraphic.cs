/*
 * Draws a full-screen tinted overlay with a rectangular hole that tracks a child RectTransform
 * named Mask, and lets touches through only at the hole. Awake stretches the graphic over its
 * parent, OnPopulateMesh frames the mask rect with four strips, and Update rebuilds the mesh when
 * the mask moves or resizes, so the hole follows it in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CutOutGraphic : Graphic, ICanvasRaycastFilter
{
    /// <summary>
    /// Mask must be a direct child, because transform.Find searches only immediate children.
    /// </summary>
    private RectTransform _mask;
    private Vector3 lastPos = Vector3.zero;
    private Vector3 lastSize = Vector3.one;
 
    private RectTransform mask
    {
        get
        {
            if (_mask == null)
            {
                _mask = transform.Find("Mask") as RectTransform;
            }
            return _mask;
        }
    }
 
    protected CutOutGraphic()
    {
        // Makes Unity call the VertexHelper overload of OnPopulateMesh below.
        useLegacyMeshGeneration = false;
    }
 
    protected override void Awake()
    {
        base.Awake();
        Init();
    }
 
    private void Init()
    {
        rectTransform.anchorMin = Vector2.zero;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.sizeDelta = Vector2.zero;
        rectTransform.localScale = Vector3.one;
        rectTransform.localPosition = Vector3.zero;
        lastPos = mask.localPosition;
        lastSize = mask.sizeDelta;
    }
 
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
 
        // The mask rect in this graphic's space: a mask at x 100 with a rect from -50 to 50 spans
        // 50 to 150.
        float maskXMin = mask.localPosition.x + mask.rect.xMin;
        float maskXMax = mask.localPosition.x + mask.rect.xMax;
        float maskYMin = mask.localPosition.y + mask.rect.yMin;
        float maskYMax = mask.localPosition.y + mask.rect.yMax;
         
        // Edges as fractions of this rect: with this rect spanning -500 to 500, maskXMin 50 gives
        // (50 + 500) / 1000 = 0.55.
        float maskUVLeft = (maskXMin - rectTransform.rect.xMin) / rectTransform.rect.width;
        float maskUVRight = (maskXMax - rectTransform.rect.xMin) / rectTransform.rect.width;
        float maskUVBottom = (maskYMin - rectTransform.rect.yMin) / rectTransform.rect.height;
        float maskUVTop = (maskYMax - rectTransform.rect.yMin) / rectTransform.rect.height;
 
        // The base quad arrives as two triangles, so entries 0, 1, 2 and 4 are its bottom-left,
        // top-left, top-right and bottom-right corners.
        Vector3 a0 = vertexList[0].position;
        Vector3 a1 = vertexList[1].position;
        Vector3 a2 = new Vector3(maskXMin, vertexList[1].position.y, 0);
        Vector3 a3 = new Vector3(maskXMax, vertexList[1].position.y, 0);
 
        Vector3 a4 = vertexList[2].position;
        Vector3 a5 = vertexList[4].position;
        Vector3 a6 = new Vector3(maskXMax, vertexList[4].position.y, 0);
        Vector3 a7 = new Vector3(maskXMin, vertexList[4].position.y, 0);
 
        Vector3 a8 = new Vector3(maskXMin, maskYMin, 0);
        Vector3 a9 = new Vector3(maskXMin, maskYMax, 0);
        Vector3 a10 = new Vector3(maskXMax, maskYMax, 0);
        Vector3 a11 = new Vector3(maskXMax, maskYMin, 0);
 
        vh.Clear();
 
        vh.AddVert(a0, color, new Vector2(0f, 0f));
        vh.AddVert(a1, color, new Vector2(0f, 1f));
        vh.AddVert(a2, color, new Vector2(maskUVLeft, 1f));
        vh.AddVert(a3, color, new Vector2(maskUVRight, 1f));
        vh.AddVert(a4, color, new Vector2(1f, 1f));
        vh.AddVert(a5, color, new Vector2(1f, 0f));
        vh.AddVert(a6, color, new Vector2(maskUVRight, 0f));
        vh.AddVert(a7, color, new Vector2(maskUVLeft, 0f));
        vh.AddVert(a8, color, new Vector2(maskUVLeft, maskUVBottom));
        vh.AddVert(a9, color, new Vector2(maskUVLeft, maskUVTop));
        vh.AddVert(a10, color, new Vector2(maskUVRight, maskUVTop));
        vh.AddVert(a11, color, new Vector2(maskUVRight, maskUVBottom));
 
        // Triangle pairs fill a left column, a top strip, a right column and a bottom strip,
        // leaving the mask rect undrawn.
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(2, 7, 0);
        vh.AddTriangle(9, 2, 3);
        vh.AddTriangle(3, 10, 9);
        vh.AddTriangle(6, 3, 4);
        vh.AddTriangle(4, 5, 6);
        vh.AddTriangle(7, 8, 11);
        vh.AddTriangle(11, 6, 7);
 
    }
 
    private void Update()
    {
        // If both change in one frame, the rebuild already reads the current size, and the size
        // tracker catches up on the next frame.
        if (!mask.localPosition.Equals(lastPos))
        {
            lastPos = mask.localPosition;
            SetAllDirty();
        }
        else if (!mask.sizeDelta.Equals(lastSize))
        {
            lastSize = mask.sizeDelta;
            SetAllDirty();
        }
    }
 
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // A point inside the mask is invalid, so touches there pass to whatever lies beneath while
        // the rest of the screen is blocked.
        return !RectTransformUtility.RectangleContainsScreenPoint(mask, sp, eventCamera);
    }
}
