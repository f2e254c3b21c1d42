/*
 * The first stage: waits until every config table has loaded, then goes to the login stage.
 */
using UnityEngine;

public class UpdateAssetStage : GameStage
{
    void Update()
    {
        if (ConfigMng.Instance.Pendings == 0)
        {
            GameCenter.instance.GoPassWord();
        }
    }
}
