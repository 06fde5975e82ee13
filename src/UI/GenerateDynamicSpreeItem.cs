/*
 * Builds the spree list once, in Awake. For each spree data other than free and month sprees, it
 * loads the DynamicSpreeItem prefab, adds it under the grid and hands it the data, then
 * repositions the grid. DynamicSpreeController.instance must already exist when Awake runs.
 */
using UnityEngine;

namespace UI
{
    public class GenerateDynamicSpreeItem: MonoBehaviour
    {
        public static GenerateDynamicSpreeItem instance;
        public UIGrid goGrid;

        void Awake()
        {
            instance = this;
            GenerateSpreeItem();
        }

        void GenerateSpreeItem()
        {
            foreach (DynamicSpreeData data in DynamicSpreeController.instance.spreeDatas)
            {
                if (data.costType == SpreeCostType.FreeSpree)
                {
                    continue;
                }
                if (data.costType == SpreeCostType.MonthSpree)
                {
                    continue;
                }
                GameObject resource = Resources.Load("DynamicSpreeItem") as GameObject;
                // If the prefab cannot be loaded, that data gets no item and the loop continues.
                if (resource != null)
                {
                    DynamicSpreeShow show = NGUITools.AddChild(goGrid.gameObject, resource).GetComponent<DynamicSpreeShow>();
                    show.Data = data;
                }
            }
            goGrid.Reposition();
        }

        /// <summary>
        /// Lets other code re-lay out the grid after its items change.
        /// </summary>
        public void GridRepostion()
        {
            goGrid.Reposition();
        }
    }


}
