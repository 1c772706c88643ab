/*
 * Lays out a road as a sequence of SectionUnits along x under a single root object. AddSection
 * starts each section where the previous one ended. It spawns the row's groups, hands the items
 * from item groups to the shared MonsterManager, and stretches the section's end to the farthest
 * ground collider. Update finds the section under the running role and drives the monster manager.
 * GetNearestSafeRebornPointPos scans the ground colliders of every section. Build must run before
 * Update, Release or AddSection, because they use mRoot or mSections.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡路段管理: builds a pass's road from its sections, one after another along x. A section row
/// of SectionData places road, item and scenery groups; an item group's children name the items
/// (by prop id) that stand in their places, moved by the row's offsets. The items go to the
/// MonsterManager that updates them.
/// </summary>
public class CreateSectionManager
{
    private const string TAG = "Section";
    /// <summary>
    /// Only colliders on this layer count as road, both for a section's length and for reborn
    /// points.
    /// </summary>
    private const int GROUND_LAYER = 13;
    private const float DEAD_DEPTH = 6f;
    /// <summary>
    /// Length that a section gets when none of its groups has ground reaching farther.
    /// </summary>
    private const float EMPTY_LENGTH = 10f;
    // A safe place behind the role counts as this much farther than one ahead.
    private const float BEHIND = 1000f;
    /// <summary>
    /// Height above a ground piece's top at which the role is placed.
    /// </summary>
    private const float SAFE_HEIGHT = 1.5f;

    private static readonly CreateSectionManager mInstance = new CreateSectionManager();

    /// <summary>
    /// Kept in building order, so start and end x rise through the list; Update and pEndX depend on
    /// that order.
    /// </summary>
    protected readonly List<SectionUnit> mSections = new List<SectionUnit>();
    private readonly MonsterManager mMonsterManager = new MonsterManager();
    protected Transform mRoot;

    public static CreateSectionManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public MonsterManager pMonsterManager
    {
        get
        {
            return mMonsterManager;
        }
    }

    public SectionUnit pCurrentSection { get; private set; }

    public Vector3 pBattleSpaceResetPoint { get; set; }

    /// <summary>
    /// Where the road built so far ends.
    /// </summary>
    public float pEndX
    {
        get
        {
            return mSections.Count == 0 ? 0f : mSections[mSections.Count - 1].mEndX;
        }
    }

    public void Build(List<int> sectionIds)
    {
        // The root is named after the runtime type, so a subclass's road gets its own name.
        mRoot = new GameObject(GetType().Name).transform;
        foreach (int id in sectionIds)
        {
            AddSection(id);
        }
    }

    public virtual void Update(float deltaTime)
    {
        Role role = RoleService.Instance.GetRunningRole();
        if (role != null)
        {
            // The first section whose end lies past the role is the one the role stands on. Past
            // the last end, it falls back to the last section, which requires at least one section
            // while a role exists.
            pCurrentSection = mSections.Find(s => role.GetPos().x < s.mEndX) ?? mSections[mSections.Count - 1];
        }
        mMonsterManager.LateUpdate(deltaTime);
    }

    /// <summary>
    /// A place above the road piece nearest ahead of the role (or behind it, when none is ahead), a
    /// step in from its edges, for the role to come down on.
    /// </summary>
    public Vector3 GetNearestSafeRebornPointPos(Transform role)
    {
        Vector3 safe = role.position;
        float nearest = float.MaxValue;
        foreach (SectionUnit section in mSections)
        {
            foreach (Collider ground in section.pSection.GetComponentsInChildren<Collider>())
            {
                Bounds b = ground.bounds;
                if (ground.gameObject.layer != GROUND_LAYER)
                {
                    continue;
                }
                // The role's x is clamped to the piece shrunk by one unit at each end; for a piece
                // spanning 40..60 that range is 41..59.
                float x = Mathf.Clamp(role.position.x, b.center.x - b.extents.x + 1f, b.center.x + b.extents.x - 1f);
                // With the role at x 20, a piece spanning 10..30 gives away 0. A piece at 40..60
                // gives 21. A piece at -20..0 clamps to -1 and gives 1000 + 21 = 1021, so any
                // piece ahead beats any piece behind.
                float away = x >= role.position.x ? x - role.position.x : BEHIND + role.position.x - x;
                if (away < nearest)
                {
                    nearest = away;
                    safe = new Vector3(x, b.center.y + b.extents.y + SAFE_HEIGHT, b.center.z);
                }
            }
        }
        return safe;
    }

    public void Release()
    {
        mMonsterManager.Release();
        foreach (SectionUnit section in mSections)
        {
            RemoveSection(section);
        }
        mSections.Clear();
        pCurrentSection = null;
        // Destroying the root also destroys each section's object and the items parented under it.
        Object.Destroy(mRoot.gameObject);
    }

    protected void AddSection(int id)
    {
        SectionUnit section = new SectionUnit();
        section.mStartX = pEndX;
        // For example, with the road ending at 0, the new section provisionally spans 0..10.
        // Ground reaching x 47 then sets its end to 47, and the next section starts at 47.
        section.mEndX = section.mStartX + EMPTY_LENGTH;
        GameObject root = new GameObject("Section" + id);
        root.transform.SetParent(mRoot, false);
        root.transform.localPosition = new Vector3(section.mStartX, 0f, 0f);
        section.pSection = root.AddComponent<Section>();
        section.pSection.mDeadPosition = new GameObject("DeadPosition").transform;
        section.pSection.mDeadPosition.SetParent(root.transform, false);
        // A marker six units below the section's origin.
        section.pSection.mDeadPosition.localPosition = Vector3.down * DEAD_DEPTH;
        float roadEnd = section.mStartX;
        foreach (ItemContentStru content in SectionData.Instance.GetContentList(id))
        {
            Transform group = SpawnManager.Instance.SpawnGroup(content.prefabName);
            // Groups that SpawnGroup cannot provide are skipped and add nothing to the section.
            if (group == null)
            {
                continue;
            }
            group.SetParent(root.transform, false);
            group.localPosition = content.pos;
            group.localRotation = content.rotate;
            section.mGroups.Add(group);
            if (content.mType == ESECTION_DATA_TYPE.ItemGroup)
            {
                PlaceItems(group, content.offsetInfo, root.transform);
            }
            foreach (Collider ground in group.GetComponentsInChildren<Collider>())
            {
                if (ground.gameObject.layer == GROUND_LAYER)
                {
                    // Collider bounds are in world space, measured after the group has been placed
                    // under the section root.
                    roadEnd = Mathf.Max(roadEnd, ground.bounds.center.x + ground.bounds.extents.x);
                }
            }
        }
        section.mEndX = Mathf.Max(section.mEndX, roadEnd);
        mSections.Add(section);
    }

    protected void RemoveSection(SectionUnit section)
    {
        foreach (Transform group in section.mGroups)
        {
            SpawnManager.Instance.DespawnScenery(group);
        }
        Object.Destroy(section.pSection.gameObject);
    }

    private void PlaceItems(Transform group, List<OffsetUnit> offsets, Transform parent)
    {
        for (int i = 0; i < group.childCount; i++)
        {
            Transform marker = group.GetChild(i);
            // Each marker's name is read as an integer prop id; a name that is not an integer
            // makes int.Parse throw.
            Transform item = SpawnManager.Instance.SpawnItem(TAG, int.Parse(marker.name));
            if (item == null)
            {
                continue;
            }
            // Items are parented to the section root, not to the group, and keep their world
            // placement while they are moved onto the marker.
            item.SetParent(parent, true);
            item.position = marker.position;
            if (offsets != null)
            {
                // Every offset whose index equals this marker's child index is applied, and
                // several matches add up.
                foreach (OffsetUnit offset in offsets.FindAll(o => o.index == i))
                {
                    item.position += offset.offset;
                }
            }
            ItemBase itemBase = item.GetComponent<ItemBase>();
            itemBase.Init();
            // Monsters and other items are registered with different calls of the same manager.
            if (itemBase is MonsterBase)
            {
                mMonsterManager.RegisterMonster((MonsterBase)itemBase);
            }
            else
            {
                mMonsterManager.RegisterItem(itemBase);
            }
        }
    }
}
