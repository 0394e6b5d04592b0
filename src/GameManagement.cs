using System.IO;
using UnityEngine;

public static class GameManagement
{
    public static float speed;
    public static bool changing = false;

    /// <summary>
    /// Each call overwrites both files completely.
    /// </summary>
    public static void Save(){
        using (BinaryWriter path1 = new BinaryWriter(File.Create(Application.persistentDataPath + "/statusLevel.gd"))) {
            // The count goes first so Load knows how many booleans follow.
            path1.Write(CurrentDataGame.levelDone.Length);
            foreach (bool done in CurrentDataGame.levelDone) {
                path1.Write(done);
            }
        }

        using (BinaryWriter path2 = new BinaryWriter(File.Create(Application.persistentDataPath + "/statusSound.gd"))) {
            path2.Write(CurrentDataGame.soundActive);
        }
    }

    public static void Load() {
        if(File.Exists(Application.persistentDataPath + "/statusLevel.gd")) {
            try {
                using (BinaryReader path1 = new BinaryReader(File.Open(Application.persistentDataPath + "/statusLevel.gd", FileMode.Open))) {
                    int count = path1.ReadInt32();
                    // A count below zero or larger than the file length is ignored and the current
                    // array is kept. Example: a 9-byte file holds count 4 plus four one-byte
                    // booleans.
                    if (count >= 0 && count <= path1.BaseStream.Length) {
                        bool[] levels = new bool[count];
                        for (int i = 0; i < count; i++) {
                            levels[i] = path1.ReadBoolean();
                        }
                        // Replaces the array, so its length follows the file and may differ from
                        // four.
                        CurrentDataGame.levelDone = levels;
                    }
                }
            } catch (IOException) {
            }
        }

        // Without this file soundActive keeps its default of false.
        if(File.Exists(Application.persistentDataPath + "/statusSound.gd")) {
            try {
                using (BinaryReader path2 = new BinaryReader(File.Open(Application.persistentDataPath + "/statusSound.gd", FileMode.Open))) {
                    CurrentDataGame.soundActive = path2.ReadBoolean();
                }
            } catch (IOException) {
            }
        }
    }
}
