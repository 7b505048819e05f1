/*
 * Holds one leaderboard entry: a user name, a numeric score and a preformatted time string.
 */
using UnityEngine;

public struct Highscore
{
    public string username;
    public float score;
    public string niceTime1000;

    public Highscore(string _username, float _score, string _niceTime1000)
    {
        username = _username;
        score = _score;
        niceTime1000 = _niceTime1000;
    }
}
