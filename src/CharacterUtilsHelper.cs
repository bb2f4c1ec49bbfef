/*
 * Chooses the Character subclass from the template's Type, mapping 1 through 7 to Character01
 * through Character07, and builds it with Character.Create under the given parent.
 */
using UnityEngine;

public class CharacterUtilsHelper
{
    public static Character Create(CharacterTemplate t, Transform parent, FollowCamera fc, bool isShowScene)
    {
        Character c = null;
        if (t.Type == 1)
        {
            c = Character.Create<Character01>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 2)
        {
            c = Character.Create<Character02>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 3)
        {
            c = Character.Create<Character03>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 4)
        {
            c = Character.Create<Character04>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 5)
        {
            c = Character.Create<Character05>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 6)
        {
            c = Character.Create<Character06>(t, parent, fc, isShowScene);
        }
        else if (t.Type == 7)
        {
            c = Character.Create<Character07>(t, parent, fc, isShowScene);
        }
        // Any other Type creates nothing, and the method returns null.
        return c;
    }
}
