/*
 * Keeps a link to the credit scene that owns it; Initialize always returns true and Process leaves
 * every field unchanged.
 */
using UnityEngine;

public class DHSceneEvent_Credit
{
    //------------------------------------------------------------------------
    // Constructor / Destructor
    //------------------------------------------------------------------------

    private	DHSceneEvent_Credit() {}
    /// <summary>
    /// This is the only public way to build the object, because the parameterless constructor is
    /// private; ownerScene is fixed at creation.
    /// </summary>
    public	DHSceneEvent_Credit( DHScene_Credit Owner )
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

    private	DHScene_Credit		ownerScene;
}
