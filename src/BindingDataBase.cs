/*
 * Publishes data changes through MessageCenter. The name of the ClassType member is the message
 * key, so listeners that BindingWatcher registers under the same ClassType receive vParam.
 */
using UnityEngine;

public class BindingDataBase
{
    public enum ClassType
    {
        BagData,
        ResurrectionType,
        PlayeData,
        PassData,
        PetDataHandle,
        RoleDataHandle,
        PlayerProperty,
        Gift,
        HPData,
        GuideCheck,
        EndlessTaskUpdate,
        BossComeUp,
    }

    public BindingDataBase()
    {
         
    }

    public void UpdateProperty(ClassType vType, object vParam)
    {
        SingletonNoMono<MessageCenter>.Instance.Run<object>(vType.ToString(), vParam);
    }
    
}
