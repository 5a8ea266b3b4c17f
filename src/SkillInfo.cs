/*
 * Holds a skill's id, its level as an obscured int, and a use flag.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillInfo {
    public int id;
    public ObscuredInt lv;
    public bool use;

}
