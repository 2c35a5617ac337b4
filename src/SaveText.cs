/*
 * Writes two fixed lines to filePath on R and logs each line of that file on F. The default path
 * is absolute, so it must exist on the running machine.
 */
using System;

[System.Serializable]
public class SaveText : UnityEngine.MonoBehaviour {
    public string filePath;
    public SaveText() {
        filePath = "/Users/ResetOfDirectoryPath/testWrite.txt";
    }
    public virtual void Update() {
        if (UnityEngine.Input.GetKeyDown("r")) WriteFile(filePath);
        if (UnityEngine.Input.GetKeyDown("f")) ReadFile(filePath);
    }
    public virtual void WriteFile(string filepathIncludingFileName) {
        // This StreamWriter constructor overwrites any existing file instead of appending to it.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(filepathIncludingFileName);
        sw.WriteLine("Line to write");
        sw.WriteLine("Another Line");
        sw.Flush();
        sw.Close();
    }
    public virtual void ReadFile(string filepathIncludingFileName) {
        // OpenText throws if the file is missing, so R must run before F.
        System.IO.StreamReader sr = System.IO.File.OpenText(filepathIncludingFileName);
        string lstrLine = string.Empty;

        while (true) {
            // ReadLine returns null at the end of the stream, which ends the loop.
            lstrLine = sr.ReadLine();
            if (lstrLine == null) {
                break;
            } else {
                UnityEngine.Debug.Log("line=" + lstrLine);
            }
        }
        sr.Close();
    }
    public virtual void Main() {
    }
}
