/*
 * On Start, picks one random string length and builds six UserModel objects whose name and
 * password are random strings drawn from the glyphs constant.
 */
using System;
using UnityEngine;

public class ConstantsTest{
    public const int totalUsers = 6;

    public const string glyphs = "abcdefghijklmnopqrstuvwxyz0123456789"; //add the characters you want
}   
public class UserModel{
    public string userName, password;
}
public class GameControlTest : MonoBehaviour {
    

    private int range;
    
	// Use this for initialization
	void Start () {
        // The integer Random.Range excludes its upper bound, so every generated string is 5 to 9
        // characters long, and all strings in a run share that one length.
        range = UnityEngine.Random.Range(5, 10);
        CreateUsers();
	}
	
	public void CreateUsers()
    {
        for (int i = 0; i < ConstantsTest.totalUsers; i++)
        {
            UserModel userModel= new UserModel();
            userModel.userName = GenerateRandomString();
            userModel.password = GenerateRandomString();
            
        }
    }
    string GenerateRandomString()
    {
        char[] charArray = new char[range];

        for (int i = 0; i < range; i++)
        {
            // The exclusive upper bound keeps the index between 0 and glyphs.Length - 1.
            charArray[i] = ConstantsTest.glyphs[UnityEngine.Random.Range(0, ConstantsTest.glyphs.Length)];
        }

       return new string(charArray);
    }
}
