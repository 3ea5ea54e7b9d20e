/*
 * Runs a short election game in one scene. The player first answers three setup questions (sex,
 * diploma and town size) from one dropdown, which sets a starting win chance. Ten days of random
 * events from a second dropdown then raise or lower that chance, and a final random draw against
 * it decides the result. The setup answers stored in valeurChoi drive both the starting chance and
 * which events can appear. Each day ends with validation shown, suites moves on to the next day,
 * and Update keeps the chance within 0..100 and mirrors it into the cha label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class choix : MonoBehaviour
{
    /// <summary>
    /// drop, inside the drop2 panel, asks the setup questions; drop3, inside the drop4 panel, asks
    /// the daily events.
    /// </summary>
    public Dropdown drop, drop3;
    public Text texte, cha;
    /// <summary>
    /// Setup answers as dropdown indices: [0] sex, [1] diploma, [2] town size. random and random2
    /// read these positions, so choi must have run three times first.
    /// </summary>
    [SerializeField] private List<int> valeurChoi = new List<int>();
    /// <summary>
    /// Each option list starts with a prompt at index 0, so real answers are indices 1 and up,
    /// which is what the index checks below expect.
    /// </summary>
    private List<string> sexe = new List<string>() { "votre sexe?", "homme", "femme" };
    private List<string> bac = new List<string>() { "Votre bac?", "bac general", "bac technologique", "bac professionel", "aucun bac" };
    private List<string> ville = new List<string>() { "Le nombre d'habitants?", "500 habitants", "1 000 habitants", "2 500 habitants", "5 000 habitants", "10 000 habitants" };
    private List<string> sextape = new List<string>() { "vous avez une histoire de sextape", "essayer d'etouffer l'affaire", "l'assumer entierement" };
    private List<string> clubFemmes = new List<string>() { "Les femmes de la ville sont heureuses qu'une femme se presente", "Les inviter pour les remercier", "ne rien faire" };
    private List<string> rien = new List<string>() { "Les electeurs ont decouvert que vous n'avez pas de diplome", "Les ignorer", "Assumer" };
    private List<string> foot = new List<string>() { "On vous propose d'assister a un match de foot", "Assister", "Ignorer" };
    private List<string> metier = new List<string>() { "On vous propose de faire une journée avec le boulanger", "Assister", "Ignorer" };
    private List<string> dette = new List<string>() { "vous etes endettes", "demander de l'argent aux citoyens", "terminer la campagne avec" };
    private List<string> barriere = new List<string>() { "Un candidats vous depasse dans les sondages", "creer une affaire", "ne rien faire" };
    /// <summary>
    /// validation is shown when a day's result is ready and hidden again by suites; fin is shown
    /// after the final draw.
    /// </summary>
    public GameObject drop2, drop4, validation, fin;
    /// <summary>
    /// Counts calls to choi and decides which setup question the incoming answer belongs to.
    /// </summary>
    private int nbr;
    /// <summary>
    /// Identifies the current event (1 to 7); the event pickers set it and choi2 reads it to score
    /// the answer.
    /// </summary>
    [SerializeField] private int nbr2;
    /// <summary>
    /// Days already played; random2 makes the final draw once this reaches 10.
    /// </summary>
    private int jour;
    /// <summary>
    /// Win percentage used by the final draw.
    /// </summary>
    [SerializeField] private float chance;
    /// <summary>
    /// Last value written to cha, so the label is only rewritten when chance changes.
    /// </summary>
    private float chanceAffichee;
    private void Start()
    {
        // Starts setup with the sex question; choi then walks through the remaining questions.
        crealist(sexe);
    }
    private void Update()
    {
        // Clamps every frame, because choi2 can push the value outside 0..100; for example 2 minus
        // 3 gives -1, which becomes 0 here.
        if (chance < 0)
        {
            chance = 0;
        }
        if (chance > 100)
        {
            chance = 100;
        }
        if (chance != chanceAffichee)
        {
            chanceAffichee = chance;
            cha.text = chanceAffichee.ToString();
        }
    }
    public void quitter()
    {
        print("quitter l'app");
        Application.Quit();
    }
    public void suites()
    {
        // The day is counted before random2 runs, so the tenth call to suites reaches the final
        // draw.
        jour++;
        validation.SetActive(false);
        random2();
    }
    public void choi(int index)
    {
        // The first answer is sex, the second diploma and the third town size; later calls match
        // none of these tests and do nothing.
        nbr++;
        if (nbr == 1)
        {
            valeurChoi.Add(index);
            crealist(bac);
        }
        if (nbr == 2)
        {
            valeurChoi.Add(index);
            crealist(ville);
        }
        if (nbr == 3)
        {
            valeurChoi.Add(index);
            random();
        }
    }
    public void choi2(int index)
    {
        // Scores the answer to the current event: nbr2 picks the event, index picks the option (1
        // or 2), and a random draw picks the outcome, which sets the message and adjusts chance.
        drop4.SetActive(false);
        // The int overload of Range excludes its max, so a is 0 or 1, a coin flip for most
        // outcomes.
        int a = UnityEngine.Random.Range(0, 2);
        if (nbr2 == 1)
        {
            if (index == 1)
            {
                if (a == 0)
                {
                    texte.text = "Heureusement l'affaire est etouffe et personne n'est au courant";
                }
                if (a == 1)
                {
                    texte.text = "Pas de chance, vous n'avez pas reussi a etouffer l'affaire";
                    chance -= 3;
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "Les citoyens sont contents de votre franchise mais déçus";
                    chance--;
                }
                if (a == 1)
                {
                    texte.text = "Les citoyens ont honte de vous, et en plus vous en etes fier";
                    chance -= 2;
                }
            }
        }
        if (nbr2 == 2)
        {
            if (index == 1)
            {
                if (a == 0)
                {
                    texte.text = "Les citoyennes sont heureuses que l'on s'occupe d'elle";
                    chance++;
                }
                if (a == 1)
                {
                    texte.text = "Les citoyens trouvent que c'est inaproprié et ne veulent pas de maire qui fait ces choix";
                    chance -= 3;
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "Les citoyens ne s'intéressait pas a elle";
                }
                if (a == 1)
                {
                    texte.text = "Les citoyennes ont honte de vous, de ne pas defendre les femmes";
                    chance--;
                }
            }
        }
        if (nbr2 == 3)
        {
            if (index == 1)
            {
                // This event draws again from 0..2, giving three outcomes for hiding the fact; the
                // other option keeps the earlier coin flip.
                a = UnityEngine.Random.Range(0, 3);
                if (a == 0)
                {
                    texte.text = "Heureusement l'information ne s'est pas propage";
                }
                if (a == 1)
                {
                    texte.text = "Les citoyens étaient deja au courant";
                }
                if (a == 2)
                {
                    texte.text = "Pas de chance l'information s'est propage malgré tous";
                    chance -= 2;
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "Les citoyens sont heureux de votre franchise mais déçus";
                    chance--;
                }
                if (a == 1)
                {
                    texte.text = "Les citoyens ont honte de vous, et en plus vous en etes fier";
                    chance -= 2;
                }
            }
        }
        if (nbr2 == 4)
        {
            if (index == 1)
            {
                if (a == 0)
                {
                    texte.text = "Heureusement l'equipe a gagné le match";
                    chance++;
                }
                if (a == 1)
                {
                    texte.text = "Pas de chance, l'equipe a perdu";
                    chance--;
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "L'equipe a gagné le match mais vous n'y etiez pas";
                }
                if (a == 1)
                {
                    texte.text = "L'equipe a perdu le match mais vous n'y etiez pas";
                }
            }
        }
        if (nbr2 == 5)
        {
            if (index == 1)
            {
                if (a == 0)
                {
                    texte.text = "Les citoyens sont heureux que l'on s'interesse a eux";
                    chance++;
                }
                if (a == 1)
                {
                    texte.text = "Pas de chance, vous lui avez fait perdre une journée";
                    chance--;
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "Le boulanger est déçu mais comprend que votre emplois du temps est complet";
                    chance--;
                }
                if (a == 1)
                {
                    texte.text = "Les citoyens ont honte de vous, car vous les ignorer";
                    chance -= 2;
                }
            }
        }
        if (nbr2 == 6)
        {
            if (index == 1)
            {
                if (a == 0)
                {
                    texte.text = "Ils ne vous en donne pas car ils pensent que vous ne savez pas gerer votre argent";
                    chance -= 3;
                }
                if (a == 1)
                {
                    texte.text = "Ils vous en donnent car ils ont confiance en vous";
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "Les citoyens sont contents de ne pas les impliquer dans vos affaires";
                    chance++;
                }
                if (a == 1)
                {
                    texte.text = "Les citoyens pensent que vous ne savez pas gerer votre argent";
                    chance -= 2;
                }
            }
        }
        if (nbr2 == 7)
        {
            if (index == 1)
            {
                if (a == 0)
                {
                    texte.text = "Votre concurent a chuté dans les sondages";
                    chance -= 5;
                }
                if (a == 1)
                {
                    texte.text = "Pas de chance, on a decouverts vos maniguance";
                    chance -= 5;
                }
            }
            if (index == 2)
            {
                if (a == 0)
                {
                    texte.text = "Votre concurents est toujours superieur dans les sondages";
                    chance--;
                }
                if (a == 1)
                {
                    texte.text = "Votre concurents a baissé sans votre aide";
                    chance += 2;
                }
            }
        }
        // Shown after every event answer, so the player can move on to the next day through
        // suites.
        validation.SetActive(true);
    }
    /// <summary>
    /// Used for days with no event: it shows only the message and validation, so suites still
    /// advances the day.
    /// </summary>
    void charien()
    {
        validation.SetActive(true);
        texte.text = "Vous n'avez aucun choix aujourd'hui";
    }
    void hommes()
    {
        // Range(1, 2) on ints can only return 1, so this branch is taken every time.
        if (UnityEngine.Random.Range(1, 2) == 1)
        {
            nbr2 = 1;
            crealist2(sextape);
        }
    }
    void femmes()
    {
        // a is 1 or 2, so a female player gets either the sextape event or the women's club event
        // with equal odds.
        int a = UnityEngine.Random.Range(1, 3);
        if (a == 1)
        {
            nbr2 = 1;
            crealist2(sextape);
        }
        if (a == 2)
        {
            nbr2 = 2;
            crealist2(clubFemmes);
        }
    }
    void bacGene()
    {
        // As in hommes, this test always holds, so general, technological and vocational diplomas
        // always give a day without a choice.
        if (UnityEngine.Random.Range(1, 2) == 1)
        {
            charien();
        }
    }
    void bacTech()
    {
        if (UnityEngine.Random.Range(1, 2) == 1)
        {
            charien();
        }
    }
    void bacPro()
    {
        if (UnityEngine.Random.Range(1, 2) == 1)
        {
            charien();
        }
    }
    void bacRien()
    {
        if (UnityEngine.Random.Range(1, 2) == 1)
        {
            nbr2 = 3;
            crealist2(rien);
        }
    }
    void autre()
    {
        // a is 1..4, so each of the four general events has equal odds.
        int a = UnityEngine.Random.Range(1, 5);
        if (a == 1)
        {
            nbr2 = 4;
            crealist2(foot);
        }
        if (a == 2)
        {
            nbr2 = 5;
            crealist2(metier);
        }
        if (a == 3)
        {
            nbr2 = 6;
            crealist2(dette);
        }
        if (a == 4)
        {
            nbr2 = 7;
            crealist2(barriere);
        }
    }
    private void crealist(List<string> listes)
    {
        // The setup dropdown is reused for every question: its old options are cleared, so the
        // indices restart with the prompt at 0.
        drop2.SetActive(true);
        texte.text = "votre choix?";
        drop.ClearOptions();
        drop.AddOptions(listes);
    }
    private void crealist2(List<string> listes)
    {
        // Same as crealist, but for the event dropdown and its panel.
        drop4.SetActive(true);
        texte.text = "votre choix?";
        drop3.ClearOptions();
        drop3.AddOptions(listes);
    }
    public void random()
    {
        drop2.SetActive(false);
        texte.text = "";
        // The base chance comes from the diploma index (90, 70, 50 or 30) and is then divided by a
        // town-size factor. For example, a general bac with 500 habitants gives 90 / 1.25 = 72,
        // and a vocational bac with 10 000 habitants gives 50 / 3, about 16.7.
        if (valeurChoi[1] == 1)
        {
            chance = 90f;
        }
        if (valeurChoi[1] == 2)
        {
            chance = 70f;
        }
        if (valeurChoi[1] == 3)
        {
            chance = 50f;
        }
        if (valeurChoi[1] == 4)
        {
            chance = 30f;
        }
        if (valeurChoi[2] == 1)
        {
            chance /= 1.25f;
        }
        if (valeurChoi[2] == 2)
        {
            chance /= 1.5f;
        }
        if (valeurChoi[2] == 3)
        {
            chance /= 1.75f;
        }
        if (valeurChoi[2] == 4)
        {
            chance /= 2f;
        }
        if (valeurChoi[2] == 5)
        {
            chance /= 3f;
        }
        // Starts day 0 right after setup.
        random2();
    }
    /// <summary>
    /// Runs one day while jour is under 10. After that it makes the final draw instead of picking an
    /// event.
    /// </summary>
    public void random2()
    {
        // Clears the previous event's options before a new event may fill them.
        drop3.ClearOptions();
        texte.text = "";
        if (jour < 10)
        {
            // a is 1..4: 1 picks a sex event, 2 a diploma event, and 3 or 4 a general event, so
            // general events come up on half the days.
            int a = UnityEngine.Random.Range(1, 5);
            if (a == 1)
            {
                if (valeurChoi[0] == 1)
                {
                    hommes();
                }
                else
                {
                    femmes();
                }
            }
            if (a == 2)
            {
                if (valeurChoi[1] == 1)
                {
                    bacGene();
                }
                if (valeurChoi[1] == 2)
                {
                    bacTech();
                }
                if (valeurChoi[1] == 3)
                {
                    bacPro();
                }
                if (valeurChoi[1] == 4)
                {
                    bacRien();
                }
            }
            if (a == 3 || a == 4)
            {
                autre();
            }
        }
        else
        {
            // Range(0, 100) yields 0..99, and <= makes chance + 1 of those values a win; with
            // chance 72, that is 73 out of 100.
            if (UnityEngine.Random.Range(0, 100) <= chance)
            {
                texte.text = "GG";
            }
            else
            {
                texte.text = "essaie encore (;";
            }
            fin.SetActive(true);
        }
    }
    public void retour(int sceneIndex)
    {
        // Loads the scene with that build index asynchronously.
        SceneManager.LoadSceneAsync(sceneIndex);
    }
}
