// One test a job of ../shared/JOBS.md, through menu and choix as the start (example/moteur.cs) joins
// them, then the rules they rest on. One class, so the tests run one after the other.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds a fresh moteur, whose constructor clears the static quit flag and pending
/// scene index, so a test never inherits a finished or scene-changing state from the one before.
/// </summary>
public class essais
{
    /// <summary>
    /// Every event text a day may show; the profile tests require the day's event to be one of
    /// these.
    /// </summary>
    private static readonly List<string> evenements = new List<string>() { "vous avez une histoire de sextape",
        "Les femmes de la ville sont heureuses qu'une femme se presente", "Les electeurs ont decouvert que vous n'avez pas de diplome",
        "On vous propose d'assister a un match de foot", "On vous propose de faire une journée avec le boulanger",
        "vous etes endettes", "Un candidats vous depasse dans les sondages", "Vous n'avez aucun choix aujourd'hui" };

    /// <summary>
    /// Each line goes through tape, which runs Update and loads a requested scene, so after
    /// "NouvellePart" the game component is expected to be in place before the answers.
    /// </summary>
    private static moteur partie(params string[] lignes)
    {
        moteur m = new moteur();
        m.tape("NouvellePart");
        foreach (string ligne in lignes)
        {
            m.tape(ligne);
        }
        return m;
    }

    private static void chance(moteur m, float valeur)
    {
        // Writes the private field directly; only the next tape, whose Update runs even on
        // rejected input, makes cha.text show it.
        typeof(choix).GetField("chance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m.composant, valeur);
    }

    /// <summary>
    /// Plays the days, picking option 1 when there is a choice, until the end panel shows; returns the
    /// number of continue presses.
    /// </summary>
    private static int jusqua_la_fin(moteur m, Action<choix> chaque_jour = null)
    {
        int jours = 0;
        // The limit of 10 ends the loop after at most 11 rounds, so a game whose end panel never
        // appears fails the assertions instead of hanging.
        while (!m.boutons().Contains("retour") && jours <= 10)
        {
            // The callback runs before the pick, so it sees the day as first shown, and it may
            // tape lines itself.
            chaque_jour?.Invoke((choix)m.composant);
            m.tape("1");
            m.tape("suites");
            jours++;
        }
        return jours;
    }

    [Fact]
    public void nouvelle_partie_demande_le_sexe()
    {
        moteur m = partie();
        Assert.IsType<choix>(m.composant);
        // ecran prints options as "  index: text"; here option 0 holds the question itself.
        Assert.Contains("0: votre sexe?\n  1: homme\n  2: femme", m.ecran());
    }

    [Fact]
    public void quitter_depuis_le_menu_et_le_jeu()
    {
        TextWriter console = Console.Out;
        StringWriter sortie = new StringWriter();
        // Captures what print writes, since quitting only shows through console output and the
        // fini flag.
        Console.SetOut(sortie);
        moteur m = new moteur();
        m.tape("quitter");
        Assert.True(m.fini);
        m = partie();
        m.tape("quitter");
        // Restored before the asserts, so a failing assert leaves Console.Out as it was; \r is
        // removed so Windows line endings still match.
        Console.SetOut(console);
        Assert.True(m.fini);
        Assert.Equal("quitter l'app\nquitter l'app\n", sortie.ToString().Replace("\r", ""));
    }

    [Fact]
    public void trois_questions_de_profil()
    {
        moteur m = partie("1");
        Assert.Contains("0: Votre bac?", m.ecran());
        m.tape("2");
        Assert.Contains("0: Le nombre d'habitants?", m.ecran());
        m.tape("3");
        // With drop2 hidden, liste finds no dropdown and ecran stops listing options.
        Assert.False(((choix)m.composant).drop2.activeSelf);
        Assert.DoesNotContain("habitants", m.ecran());
    }

    [Theory]
    [InlineData("1", "1", "72")]
    [InlineData("1", "2", "60")]
    [InlineData("2", "3", "40")]
    [InlineData("3", "4", "25")]
    [InlineData("4", "5", "10")]
    public void chance_de_depart_selon_bac_et_ville(string bac, string ville, string attendu)
    {
        // Sex "1", then the given bac and town answers; the expected starting chance is read from
        // the label.
        moteur m = partie("1", bac, ville);
        Assert.Equal(attendu, ((choix)m.composant).cha.text);
    }

    [Fact]
    public void chance_gardee_entre_0_et_100()
    {
        moteur m = partie("1", "1", "1");
        chance(m, -3f);
        // An empty line is neither a number nor a button, so only Update runs and refreshes the
        // label.
        m.tape("");
        Assert.Equal("0", ((choix)m.composant).cha.text);
        chance(m, 130f);
        m.tape("");
        Assert.Equal("100", ((choix)m.composant).cha.text);
    }

    [Theory]
    [InlineData("1", "4", "Vous n'avez aucun choix aujourd'hui|Les femmes de la ville sont heureuses qu'une femme se presente")]
    [InlineData("2", "1", "Les electeurs ont decouvert que vous n'avez pas de diplome")]
    public void evenement_du_jour_selon_le_profil(string sexe, string bac, string exclus)
    {
        moteur m = partie(sexe, bac, "1");
        jusqua_la_fin(m, jeu =>
        {
            // On a day with a choice the event is option 0 of the second list; otherwise it sits
            // in the main label.
            string evenement = jeu.drop4.activeSelf ? jeu.drop3.options[0] : jeu.texte.text;
            Assert.Contains(evenement, evenements);
            // Several excluded events are joined with '|'.
            Assert.DoesNotContain(evenement, exclus.Split('|'));
            // Exactly one of the answer list and the continue button is visible on any day.
            Assert.True(jeu.drop4.activeSelf != jeu.validation.activeSelf);
        });
    }

    [Fact]
    public void reponse_et_changement_de_chance()
    {
        Dictionary<string, float> issues = new Dictionary<string, float>()
        {
            ["Heureusement l'affaire est etouffe et personne n'est au courant"] = 0,
            ["Pas de chance, vous n'avez pas reussi a etouffer l'affaire"] = -3,
            ["Les citoyennes sont heureuses que l'on s'occupe d'elle"] = 1,
            ["Les citoyens trouvent que c'est inaproprié et ne veulent pas de maire qui fait ces choix"] = -3,
            ["Heureusement l'equipe a gagné le match"] = 1,
            ["Pas de chance, l'equipe a perdu"] = -1,
            ["Les citoyens sont heureux que l'on s'interesse a eux"] = 1,
            ["Pas de chance, vous lui avez fait perdre une journée"] = -1,
            ["Ils ne vous en donne pas car ils pensent que vous ne savez pas gerer votre argent"] = -3,
            ["Ils vous en donnent car ils ont confiance en vous"] = 0,
            ["Votre concurent a chuté dans les sondages"] = -5,
            ["Pas de chance, on a decouverts vos maniguance"] = -5,
            ["Vous n'avez aucun choix aujourd'hui"] = 0,
        };
        moteur m = partie("2", "1", "1");
        jusqua_la_fin(m, jeu =>
        {
            // The pick is made here, so the loop's own tape("1") that follows finds no dropdown,
            // as asserted below, and is rejected.
            float avant = float.Parse(jeu.cha.text);
            m.tape("1");
            Assert.True(jeu.validation.activeSelf);
            Assert.False(jeu.drop4.activeSelf);
            Assert.Equal(issues[jeu.texte.text], float.Parse(jeu.cha.text) - avant);
        });
    }

    [Fact]
    public void dix_jours_puis_le_tirage()
    {
        moteur m = partie("1", "1", "1");
        int jour = 0;
        int jours = jusqua_la_fin(m, jeu =>
        {
            // On the tenth day the answer is picked early and chance forced to 100, so the final
            // draw is expected to give the win text.
            if (++jour == 10)
            {
                m.tape("1");
                chance(m, 100f);
            }
        });
        Assert.Equal(10, jours);
        Assert.Equal("GG", ((choix)m.composant).texte.text);
        Assert.True(((choix)m.composant).fin.activeSelf);
    }

    [Fact]
    public void retour_au_menu()
    {
        moteur m = partie("1", "1", "1");
        jusqua_la_fin(m);
        // retour requests scene 0, which tape loads after the frame.
        m.tape("retour");
        Assert.IsType<menu>(m.composant);
        Assert.StartsWith("menu principal", m.ecran());
    }

    [Fact]
    public void une_ligne_qui_ne_va_nulle_part_ne_change_rien()
    {
        moteur m = partie();
        string avant = m.ecran();
        // On the sex question "3" is expected to be out of range, and suites and retour are not
        // visible buttons, so all three lines are rejected.
        m.tape("3");
        m.tape("suites");
        m.tape("retour");
        Assert.Equal(avant, m.ecran());
    }
}
