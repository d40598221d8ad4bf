/// <summary>
/// Registers music tracks by name for the title, death, overworld and dungeon lists, once per
/// instance because of mHasBeenInit. Each music_SetSize matches the number of music_Add calls that
/// follow it.
/// </summary>
public class cAudioMusicTQ : cAudioMusic
{
    public cAudioMusicTQ()
    {

    }

    public override void init()
    {
        if (mHasBeenInit)
        {
            return;
        }

        mHasBeenInit = true;

        mMusic_Title.music_SetSize(1);
        mMusic_Title.music_Add("TQ-ThemeNew3");

        mMusic_Death.music_SetSize(1);
        mMusic_Death.music_Add("TQ-Death_Short");

        mMusic_Overworld.music_SetSize(4);
        mMusic_Overworld.music_Add("TQ-Travel00");
        mMusic_Overworld.music_Add("TQ-Travel01");
        mMusic_Overworld.music_Add("TQ-Travel02");
        mMusic_Overworld.music_Add("TQ-Travel03b");

        // Seven dungeon names follow, so change this size whenever one is added or removed.
        mMusic_Dungeon.music_SetSize(7);
        mMusic_Dungeon.music_Add("TQ-Dungeon1");
        mMusic_Dungeon.music_Add("TQ-Dungeon2");
        mMusic_Dungeon.music_Add("TQ-Dungeon3");
        mMusic_Dungeon.music_Add("TQ-Dungeon4");
        mMusic_Dungeon.music_Add("TQ-Dungeon5");
        mMusic_Dungeon.music_Add("TQ-Dungeon6");
        mMusic_Dungeon.music_Add("TQ-Dungeon08");
    }
}
