/*
 * Maps a store item index to the jersey and character sprites the player wears, and records
 * whether that choice is female. Awake sets a static Instance. ChangeCharacter writes
 * currentJersey and currentChar on that instance plus the IS_FEMALE pref, which
 * MadHeadManager.PlayButtonPressed reads right after calling it. Ball sprites for the round are
 * also kept here.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Madhead
{
public class MadHeadStoreSprites : MonoBehaviour {
        
        public static MadHeadStoreSprites Instance;
    
        public Jersey DefaultJersey;
        public CharacterSprites DefaultPlayer;

        public Jersey DefaultJerseyFemale;
        public CharacterSprites DefaultPlayerFemale;
    
        public Jersey QuackJersey;
        public CharacterSprites QuackPlayer;
    
        public Jersey ArgentinaJersey;
        public CharacterSprites ArgentinaPlayer;

        public Jersey ArgentinaJerseyFemale;
        public CharacterSprites ArgentinaPlayerFemale;
    
        public Jersey AustraliaJersey;
        public CharacterSprites AustraliaPlayer;

        public Jersey AustraliaJerseyFemale;
        public CharacterSprites AustraliaPlayerFemale;

        public Jersey BangladeshJersey;
        public CharacterSprites BangladeshPlayer;

        public Jersey BangladeshJerseyFemale;
        public CharacterSprites BangladeshPlayerFemale;

        public Jersey BrazilJersey;
        public CharacterSprites BrazilPlayer;
    
        public Jersey BrazilJerseyFemale;
        public CharacterSprites BrazilPlayerFemale;

        public Jersey FrenchJersey;
        public CharacterSprites FrenchPlayer;
    
        public Jersey FrenchJerseyFemale;
        public CharacterSprites FrenchPlayerFemale;

        public Jersey GermanyJersey;
        public CharacterSprites GermanyPlayer;
    
        public Jersey GermanyJerseyFemale;
        public CharacterSprites GermanyPlayerFemale;

        public Jersey KoreaJersey;
        public CharacterSprites KoreaPlayer;
    
        public Jersey KoreaJerseyFemale;
        public CharacterSprites KoreaPlayerFemale;

        public Jersey MexicoJersey;
        public CharacterSprites MexicoPlayer;

        public Jersey MexicoJerseyFemale;
        public CharacterSprites MexicoPlayerFemale;

        public Jersey RussiaJersey;
        public CharacterSprites RussiaPlayer;

        public Jersey RussiaJerseyFemale;
        public CharacterSprites RussiaPlayerFemale;

        public Jersey SpainJersey;
        public CharacterSprites SpainPlayer;

    
        public Jersey SpainJerseyFemale;
        public CharacterSprites SpainPlayerFemale;

        public Jersey UKJersey;
        public CharacterSprites UKPlayer;
    
        public Jersey UKJerseyFemale;
        public CharacterSprites UKPlayerFemale;

        public Jersey USAJersey;
        public CharacterSprites USAPlayer;
    
        public Jersey USAJerseyFemale;
        public CharacterSprites USAPlayerFemale;

        public CharacterSprites FemaleChar1;
        public CharacterSprites FemaleChar2;
    
        private int jIndex;
        private int cIndex;
    
        /// <summary>
        /// MadHeadManager.PlayButtonPressed picks one of these at random for item1's sprite.
        /// </summary>
        public Sprite[] ballSprites;

        public Color[] bgColor;
        public Color[] groundColor;

    /// <summary>
    /// MadHeadManager reads this pref through the literal "IS_FEMALE", so the key and that literal
    /// must stay equal.
    /// </summary>
    public const string IS_FEMALE = "IS_FEMALE";
    
    /// <summary>
    /// Set only by ChangeCharacter; stays null until it is first called with a handled index.
    /// </summary>
    [HideInInspector] public Jersey currentJersey;
    [HideInInspector] public CharacterSprites currentChar;
    
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Each handled index sets one jersey and character pair and the IS_FEMALE pref; for example,
    /// index 3 picks the French pair and stores 0, and index 5 picks the Korea female pair and
    /// stores 1. An index outside 0 to 10 matches no case, so the jersey, character and pref all
    /// keep their previous values. The writes go through Instance rather than this, so they land on
    /// the most recently awakened component.
    /// </summary>
    public void ChangeCharacter(int index)
    {
        switch (index)
        {
            // Each case writes IS_FEMALE before its sprites, so the stored flag always matches the
            // pair just chosen.
            case 0:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);

                    Instance.currentJersey = ArgentinaJersey;
                    Instance.currentChar = ArgentinaPlayer;
                    break;
                }
            case 1:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = AustraliaJersey;
                    Instance.currentChar = AustraliaPlayer;
                    break;
                }
            case 2:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = BrazilJersey;
                    Instance.currentChar = BrazilPlayer;
                    break;
                }
            case 3:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = FrenchJersey;
                    Instance.currentChar = FrenchPlayer;
                    break;
                }
            case 4:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = GermanyJersey;
                    Instance.currentChar = GermanyPlayer;
                    break;
                }
            case 5:
                {
                    // Indexes 5, 8 and 9 are the female pairs and store 1; every other handled
                    // index stores 0.
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 1);
                    Instance.currentJersey = KoreaJerseyFemale;
                    Instance.currentChar = KoreaPlayerFemale;
                    break;
                }
            case 6:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = MexicoJersey;
                    Instance.currentChar = MexicoPlayer;
                    break;
                }
            case 7:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = SpainJersey;
                    Instance.currentChar = SpainPlayer;
                    break;
                }
            case 8:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 1);
                    Instance.currentJersey = UKJerseyFemale;
                    Instance.currentChar = UKPlayerFemale;
                    break;
                }
            case 9:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 1);
                    Instance.currentJersey = USAJerseyFemale;
                    Instance.currentChar = USAPlayerFemale;
                    break;
                }
            // This is the highest handled index; a store item past 10 needs its own case, or
            // selecting it changes nothing.
            case 10:
                {
                    PlayerPrefs.SetInt(MadHeadStoreSprites.IS_FEMALE, 0);
                    Instance.currentJersey = QuackJersey;
                    Instance.currentChar = QuackPlayer;
                    break;
                }
        }
    }
}

}
