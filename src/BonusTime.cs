using UnityEngine;
using System.Collections;

// into gui for separate show
// created _once_ and given to instantiated bonus IF flag
public class BonusTime
{
    //. _instance_ is given to bonus
    // If two+ bonuses are in game with same name, first is counts
    // Clean on new game, because allCreated transits to public instantiate bonuses. 
    public static ArrayList allCreated = null;
    /// <summary>
    /// Linear search by name. A null entry stops the search and returns null even if a later entry
    /// matches.
    /// </summary>
    public static BonusAppearTime AllCreated_Find(string name)
    {
        if (allCreated==null)
        {
            allCreated = new ArrayList();
        }
        for (int i = 0; i < allCreated.Count; i++)
        {
            BonusAppearTime app = allCreated[i] as BonusAppearTime;
            if (app == null)
            {
                Debug.Log("AllCreated_Find. appear is null... Very strange."); return null;
            }
            if (app.name == name)
            {
                return app;
            }
        }
        return null;
    }

    public static void AllCreated_Add(BonusAppearTime app)
    {
        if (allCreated==null)
        {
            allCreated = new ArrayList();
        }
        // Duplicate names are rejected, so the first one added stays the one that is found.
        if (AllCreated_Find(app.name))
        {
            Debug.Log("AllCreated_Add. Allready such = " + app.name); return;
        }
        allCreated.Add(app);
    }
}
