// Stand-in for the RevMob ad SDK: a banner prints what it shows or hides, with its rect.
using System;
using System.Collections.Generic;

public class RevMob
{
    public enum Position { TOP }

    public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
    {
        Console.WriteLine("RevMob: started for " + gameObjectName);
        return new RevMob();
    }

    public RevMobBanner CreateBanner(Position position, int x, int y, int width, int height) =>
        new RevMobBanner(position + " (" + x + ", " + y + ", " + width + ", " + height + ")");
}

public class RevMobBanner
{
    readonly string place;

    public RevMobBanner(string place) { this.place = place; }

    public void Show() => Console.WriteLine("RevMob: banner shown at " + place);
    public void Hide() => Console.WriteLine("RevMob: banner hidden at " + place);
}
