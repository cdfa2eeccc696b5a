/*
 * Tracks isNew and met flags for a fixed set of eight item keys. Initialize adds a fresh state for
 * each of those keys that is not already in the list. It can therefore run on loaded data to fill
 * in missing entries without duplicating ids, and keys already present keep their flags. GetFriend
 * is the lookup Initialize relies on for that presence check.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendsData
{
    public List<FriendState> friends;

    public FriendsData()
    {
        friends = new List<FriendState>();
    }

    public void Initialize()
    {
        // Each block below repeats the same check-then-add for one key. Adding another tracked key
        // means adding another block like these.
        FriendState state = GetFriend(GameDataEditor.GDEItemKeys.Charm_peppermintOfSouls);
        if (state == null)
        {
            // A new state has only its id set, so isNew and met both start false.
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Charm_peppermintOfSouls
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Charm_wingCharm);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Charm_wingCharm
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Charm_pupCharm);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Charm_pupCharm
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Charm_lillipadCharm);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Charm_lillipadCharm
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Treasure_ChocolateMousse);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Treasure_ChocolateMousse
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Treasure_ReapersCurse);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Treasure_ReapersCurse
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Treasure_LivingDeadCurse);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Treasure_LivingDeadCurse
            });
        }

        state = GetFriend(GameDataEditor.GDEItemKeys.Treasure_ServantsCurse);
        if (state == null)
        {
            friends.Add(new FriendState
            {
                id = GameDataEditor.GDEItemKeys.Treasure_ServantsCurse
            });
        }
    }

    public FriendState GetFriend(string id)
    {
        // Returns the first state with a matching id, or null when none exists.
        return friends.Find(x => x.id == id);
    }
}

public class FriendState
{
    public string id;
    public bool isNew;
    public bool met;
}
