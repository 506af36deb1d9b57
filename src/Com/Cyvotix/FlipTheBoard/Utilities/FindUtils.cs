/*
 * Tag-based scene lookups: each Find method returns the active objects carrying one tag. The
 * Applied variants map hydrants or holes to their BoardElementApplied components. Every call
 * searches the scene again, so results reflect its current state and repeated calls repeat the
 * search.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;


namespace Com.Cyvotix.FlipTheBoard.Utilities
{
    public static class FindUtils
    {
        public static GameObject[] FindAllHydrants()
        {
            return GameObject.FindGameObjectsWithTag("Hydrant");
        }

        public static List<BoardElementApplied> FindAllHydrantsApplied()
        {
            var hydrants = new List<BoardElementApplied>();
            var hydrantsObj = FindAllHydrants();
            foreach (var hydrantObj in hydrantsObj)
            {
                // GetComponent yields null for an object without the component, and that null is
                // added as is, so the list length equals the number of tagged objects.
                hydrants.Add(hydrantObj.GetComponent<BoardElementApplied>());
            }

            return hydrants;
        }


        public static GameObject[] FindAllHoles()
        {
            return GameObject.FindGameObjectsWithTag("Hole");
        }

        public static List<BoardElementApplied> FindAllHolesApplied()
        {
            var hole = new List<BoardElementApplied>();
            var holesObj = FindAllHoles();
            foreach (var holeObj in holesObj)
            {
                hole.Add(holeObj.GetComponent<BoardElementApplied>());
            }

            return hole;
        }

        public static GameObject[] FindAllFreeTiles()
        {
            return GameObject.FindGameObjectsWithTag("FreeTile");
        }

        public static GameObject[] FindAllStraightTubes()
        {
            return GameObject.FindGameObjectsWithTag("StraightTube");
        }

        public static GameObject[] FindAllTurnTubes()
        {
            return GameObject.FindGameObjectsWithTag("TurnTube");
        }

        public static Transform FindBoard()
        {
            // With no object tagged Board, the lookup returns null and reading transform throws.
            return GameObject.FindGameObjectWithTag("Board").transform;
        }

        public static GameObject FindBoardConstructor()
        {
            return GameObject.FindGameObjectWithTag("BoardConstructor");
        }
    }
}
