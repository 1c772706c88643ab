/*
 * Defines pet animation state names and a pet entity that trails the player. Init records the
 * start position and enters a new animation controller. Execute then eases the pet toward the
 * player each frame, and Show, Eat, Stand and Fly forward to that controller. Exit returns the pet
 * to CharaterPool.
 */
using UnityEngine;

public class PetAnimationDef
{
    public const string Show = "Show";
    public const string Eat = "Eat";
    public const string Stand = "Stand";
    public const string Fly = "Fly";
}

public class Pet : Entity
{
    public PetAnimBaseController PetAnimController;
    private Vector3 PetPos;
    public bool IsGotoTarget = false;

    public override void Init(int petId)
    {
        base.Init(petId);
        Id = petId;

        PetPos = transform.position;
        PetAnimController = new PetAnimBaseController();
        PetAnimController.Enter();
    }

    public override void Execute(float deltaTime)
    {
        base.Execute(deltaTime);

        // Each axis moves 8 times deltaTime of the remaining gap per frame, about 13 percent at 60
        // fps. The target is 0.3 lower in x and 2.6 lower in z than the player.
        PetPos.x = Mathf.Lerp(PetPos.x, GameData.Instance.Player.position.x - 0.3f, 8 * deltaTime);
        PetPos.z = Mathf.Lerp(PetPos.z, GameData.Instance.Player.position.z - 2.6f, 8 * deltaTime);
        // Height follows the player while IsGotoTarget is set, and otherwise follows HitGroundY;
        // both targets are raised by 1.96.
        if (IsGotoTarget)
        {
            PetPos.y = Mathf.Lerp(PetPos.y, GameData.Instance.Player.position.y + 1.96f, 8 * deltaTime);
            transform.position = PetPos;
        }
        else
        {
            PetPos.y = Mathf.Lerp(PetPos.y, GameData.Instance.HitGroundY + 1.96f, 8 * deltaTime);
            transform.position = PetPos;
        }


    }

    public virtual void Show()
    {
        PetAnimController.Show();
    }

    public virtual void Eat()
    {
        PetAnimController.Eat();
    }

    public virtual void Stand()
    {
        PetAnimController.Stand();
    }

    public virtual void Fly()
    {
        PetAnimController.Fly();
    }

    public override void Exit()
    {
        base.Exit();

        MonoSingleton<PoolsManager>.Instance.ReturnPrefabToPool("CharaterPool", transform);
        PetAnimController.Exit();
    }
}
