/*
 * Holds the cinematic scene that creates it and offers Initialize and Process calls to that scene;
 * Initialize reports success unconditionally and Process changes no state.
 */
using UnityEngine;



public class DHSceneEvent_Cinematic
{
    //------------------------------------------------------------------------
    // Constructor / Destructor
    //------------------------------------------------------------------------

    private	DHSceneEvent_Cinematic() {}
    /// <summary>
    /// The parameterless constructor is private, so every instance gets its owner here; a null
    /// Owner is stored as given.
    /// </summary>
    public	DHSceneEvent_Cinematic( DHScene_Cinematic Owner )
    {
        ownerScene	=	Owner;
    }

    //------------------------------------------------------------------------
    // Public Method
    //------------------------------------------------------------------------

    public bool Initialize()
    {
        return	true;
    }

    public void Process()
    {
    }

    //------------------------------------------------------------------------
    // Variables
    //------------------------------------------------------------------------

    private	DHScene_Cinematic		ownerScene;
}
