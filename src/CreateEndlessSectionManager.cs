using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 无尽路段管理: the endless road: after its first section, sections picked at random from
/// GameGlobalData.endlessSections are added as the road runs out ahead of the role, and taken
/// away far behind it.
/// </summary>
public class CreateEndlessSectionManager : CreateSectionManager
{
    private const float BUILD_AHEAD = 80f;
    private const float KEEP_BEHIND = 40f;

    private static readonly CreateEndlessSectionManager mInstance = new CreateEndlessSectionManager();

    public static new CreateEndlessSectionManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public override void Update(float deltaTime)
    {
        Role role = RoleService.Instance.GetRunningRole();
        if (role != null)
        {
            while (pEndX - role.GetPos().x < BUILD_AHEAD)
            {
                List<int> sections = SingletonNoMono<GameGlobalData>.Instance.endlessSections;
                AddSection(sections[RandomHelper.GetRandom(sections.Count)]);
            }
            while (mSections[0].mEndX < role.GetPos().x - KEEP_BEHIND)
            {
                RemoveSection(mSections[0]);
                mSections.RemoveAt(0);
            }
        }
        base.Update(deltaTime);
    }
}
