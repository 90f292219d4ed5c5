/*
 * Spawns a named effect at one of a control's four anchor transforms (head, foot, body or weapon).
 * It copies that anchor's world position and rotation and passes them to
 * ResourceManager.LoadEffect, which instantiates the effect. The new GameObject is returned so the
 * caller can keep or destroy it.
 */
using UnityEngine;

public class EffectUtils
{
    public static GameObject TakeEffect(ControlBase controlBase, string EffectName, ControlSkeletonEnum controlSkeletonEnum)
    {
        Vector3 vector3 = new Vector3();
        Quaternion quaternion = Quaternion.identity;

        // An enum value not listed here keeps the origin (0,0,0) and the identity rotation, so the
        // effect spawns at the world origin.
        switch (controlSkeletonEnum)
        {
            case ControlSkeletonEnum.Head:
                vector3 = controlBase.headPosition.transform.position;
                quaternion = controlBase.headPosition.transform.rotation;
                break;
            case ControlSkeletonEnum.Foot:
                vector3 = controlBase.footPosition.transform.position;
                quaternion = controlBase.footPosition.transform.rotation;
                break;
            case ControlSkeletonEnum.Body:
                vector3 = controlBase.bodyPosition.transform.position;
                quaternion = controlBase.bodyPosition.transform.rotation;
                break;
            case ControlSkeletonEnum.Weapon:
                vector3 = controlBase.weaponPosition.transform.position;
                quaternion = controlBase.weaponPosition.transform.rotation;
                break;
        }


        return ResourceManager.Instance.LoadEffect(EffectName, vector3, quaternion);
    }
}
