/*
 * Stores the gameplay scene that constructed it; Initialize returns true on every call and Process
 * alters nothing.
 */
using UnityEngine;

public class DHSceneEvent_GamePlay
{
    //------------------------------------------------------------------------
    // Constructor / Destructor
    //------------------------------------------------------------------------

    private	DHSceneEvent_GamePlay() {}
    /// <summary>
    /// The private default constructor means callers must pass the owning gameplay scene, which is
    /// kept in ownerScene as given, null included.
    /// </summary>
    public	DHSceneEvent_GamePlay( DHScene_GamePlay Owner )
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

    private	DHScene_GamePlay		ownerScene;
}
