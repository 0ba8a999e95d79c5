// Stand-in for the LoopScrollRect base of the outside LoopScrollRect library: a small working
// replacement written from what LoopVerticalScrollRect uses, not the library's code.
// Cells are clones of cellTemplate under content, kept inactive under the list when scrolled out
// and sent the new index when reused; content's position along the axis is the scroll.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : MonoBehaviour
    {
        public GameObject cellTemplate;
        public int totalCount;
        public RectTransform content;
        public float contentSpacing;
        /// <summary>
        /// How far content may overhang the view before cells are removed; more than a row.
        /// </summary>
        public float threshold = 200;

        protected GridLayoutGroup m_GridLayout;
        /// <summary>
        /// The way cells run along the axis from the view's start edge: -1 downwards.
        /// </summary>
        protected int directionSign = 1;

        int itemStart, itemEnd;
        float sizeBefore, sizeOfItems;
        readonly Stack<GameObject> pool = new Stack<GameObject>();

        protected virtual void Awake()
        {
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
        }

        protected abstract float GetSize(RectTransform item);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        int PerRow => m_GridLayout != null ? m_GridLayout.constraintCount : 1;

        void LateUpdate()
        {
            float start = GetDimension(content.localPosition) + directionSign * sizeBefore;
            UpdateItems(Edges(0, directionSign * GetDimension(((RectTransform)transform).sizeDelta)), Edges(start, start + directionSign * sizeOfItems));
        }

        Bounds Edges(float a, float b) => new Bounds(GetVector((a + b) / 2), GetVector(Math.Abs(a - b)));

        protected float NewItemAtStart()
        {
            if (itemStart <= 0)
                return 0;
            itemStart -= PerRow;
            float size = 0;
            for (int i = 0; i < PerRow; i++)
                size = NewItem(itemStart + i, i);
            sizeBefore -= size;
            sizeOfItems += size;
            return size;
        }

        protected float NewItemAtEnd()
        {
            float size = 0;
            for (int i = 0; i < PerRow && itemEnd < totalCount; i++)
                size = NewItem(itemEnd, content.childCount);
            sizeOfItems += size;
            return size;
        }

        protected float DeleteItemAtStart()
        {
            float size = 0;
            for (int i = 0; i < PerRow && itemStart < itemEnd; i++, itemStart++)
                size = DeleteItem(0);
            sizeBefore += size;
            sizeOfItems -= size;
            return size;
        }

        protected float DeleteItemAtEnd()
        {
            float size = 0;
            int inLastRow = (itemEnd - itemStart) % PerRow == 0 ? PerRow : (itemEnd - itemStart) % PerRow;
            for (int i = 0; i < inLastRow && itemStart < itemEnd; i++, itemEnd--)
                size = DeleteItem(content.childCount - 1);
            sizeOfItems -= size;
            return size;
        }

        float NewItem(int index, int siblingIndex)
        {
            if (index >= itemEnd)
                itemEnd = index + 1;
            GameObject cell = pool.Count > 0 ? pool.Pop() : Instantiate(cellTemplate);
            cell.transform.SetParent(content);
            cell.transform.SetSiblingIndex(siblingIndex);
            cell.SetActive(true);
            cell.SendMessage("ScrollCellIndex", index);
            return GetSize((RectTransform)cell.transform);
        }

        float DeleteItem(int siblingIndex)
        {
            Transform cell = content.GetChild(siblingIndex);
            float size = GetSize((RectTransform)cell);
            cell.gameObject.SetActive(false);
            cell.SetParent(transform);
            pool.Push(cell.gameObject);
            return size;
        }
    }
}
