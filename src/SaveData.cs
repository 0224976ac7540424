/*
 * Names the current save format, inheriting every field from SaveData_1_5_4 unchanged.
 */
using System;

[Serializable]
public class SaveData : SaveData_1_5_4 {

}
