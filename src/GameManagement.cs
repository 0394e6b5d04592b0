/*
 * Saves and loads the level completion flags and the sound setting as two binary files under the
 * persistent data path. Save writes the flag count followed by each flag, and the sound flag on
 * its own. Load reads them back in the same order and leaves the current values as they are when a
 * file is missing or reading throws an IOException, which includes running out of data in a
 * truncated file.
 */
using System.IO;
using UnityEngine;

public static class GameManagement
{
    public static float speed;
    public static bool changing = false;

    public static void Save(){
        using (BinaryWriter levelWriter = new BinaryWriter(File.Create(Application.persistentDataPath + "/statusLevel.gd"))) {
            levelWriter.Write(CurrentDataGame.levelDone.Length);
            foreach (bool done in CurrentDataGame.levelDone) {
                levelWriter.Write(done);
            }
        }

        using (BinaryWriter soundWriter = new BinaryWriter(File.Create(Application.persistentDataPath + "/statusSound.gd"))) {
            soundWriter.Write(CurrentDataGame.soundActive);
        }
    }

    public static void Load() {
        if(File.Exists(Application.persistentDataPath + "/statusLevel.gd")) {
            try {
                using (BinaryReader levelReader = new BinaryReader(File.Open(Application.persistentDataPath + "/statusLevel.gd", FileMode.Open))) {
                    int count = levelReader.ReadInt32();
                    // Each flag takes one byte, so a count from a well-formed file is never
                    // negative and never larger than the stream length; otherwise the saved flags
                    // are ignored.
                    if (count >= 0 && count <= levelReader.BaseStream.Length) {
                        bool[] levels = new bool[count];
                        for (int i = 0; i < count; i++) {
                            levels[i] = levelReader.ReadBoolean();
                        }
                        CurrentDataGame.levelDone = levels;
                    }
                }
            } catch (IOException) {
            }
        }

        if(File.Exists(Application.persistentDataPath + "/statusSound.gd")) {
            try {
                using (BinaryReader soundReader = new BinaryReader(File.Open(Application.persistentDataPath + "/statusSound.gd", FileMode.Open))) {
                    CurrentDataGame.soundActive = soundReader.ReadBoolean();
                }
            } catch (IOException) {
            }
        }
    }
}
