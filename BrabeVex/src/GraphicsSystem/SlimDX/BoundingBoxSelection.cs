/*
 * Finds the item whose bounding box a ray hits nearest, among items the caller adds to the shared
 * list, and keeps it as the current selection.
 */
namespace BrabeVex.GraphicsSystem.SlimDX
{
    using System.Collections.Generic;

    using global::SlimDX;

    public class BoundingBoxSelection
    {
        public BoundingBoxSelectionItem SelectedItem { get; set; }

        private readonly List<BoundingBoxSelectionItem> items = new List<BoundingBoxSelectionItem>();

        public List<BoundingBoxSelectionItem> Items => this.items;

        public void Clear()
        {
            // Resets only the selection and leaves the item list unchanged.
            this.SelectedItem = BoundingBoxSelectionItem.Empty;
        }

        public BoundingBoxSelectionItem GetObject(Ray ray)
        {
            this.SelectedItem = BoundingBoxSelectionItem.Empty;

            // Starting at MaxValue lets the first hit win; later hits replace it only when
            // strictly closer, so ties keep the earlier item.
            float foundDistance = float.MaxValue;
            foreach (var bbsi in this.items)
            {
                float actualDistance;
                if (Ray.Intersects(ray, bbsi.BoundingBox, out actualDistance))
                {
                    if (actualDistance < foundDistance)
                    {
                        this.SelectedItem = bbsi;
                        foundDistance = actualDistance;
                    }
                }
            }

            // Returns Empty when no box is hit or the list is empty.
            return this.SelectedItem;
        }
     }
}
