/*
 * Serializable bundle of a name and eight sprites for boss frames, backgrounds, door, belt and
 * boss icon.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelArtSprite
{
    public string Name;
    public Sprite Anim_Boss_0;
    public Sprite Anim_Boss_1;
    public Sprite Anim_Boss_2;
    public Sprite OutDoorBg;
    public Sprite OutDoor_DoorImage;
    public Sprite InSideBg;
    public Sprite BeltBg;
    public Sprite Select_BossIcon;
}
