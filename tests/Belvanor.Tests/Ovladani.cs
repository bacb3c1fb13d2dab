using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Formuláře a nastavení jsou sdílené, testy proto běží po jednom.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belvanor.Tests
{
    static class Ovladani
    {
        const BindingFlags Clen = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>Soukromé pole formuláře (ovládací prvek z InitializeComponent).</summary>
        public static T Pole<T>(object objekt, string nazev) => (T)objekt.GetType().GetField(nazev, Clen).GetValue(objekt);

        /// <summary>Zavolá soukromou metodu, např. obsluhu události.</summary>
        public static object Volat(object objekt, string nazev, params object[] argumenty) =>
            objekt.GetType().GetMethod(nazev, Clen).Invoke(objekt, argumenty);

        /// <summary>Zobrazí formulář a nechá proběhnout jeho Load.</summary>
        public static T Zobrazit<T>(T formular) where T : Form
        {
            formular.Show();
            Application.DoEvents();
            return formular;
        }

        /// <summary>
        /// Spustí akci s formulářem typu T, jakmile se otevře (modální dialog čeká ve své smyčce
        /// zpráv, proto se akce provede z Application.Idle).
        /// </summary>
        public static void PriOtevreni<T>(Action<T> akce) where T : Form
        {
            EventHandler obsluha = null;
            obsluha = (s, e) =>
            {
                T formular = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (formular == null) return;
                Application.Idle -= obsluha;
                akce(formular);
            };
            Application.Idle += obsluha;
        }

        /// <summary>Přesune fokus do editoru a zpět na tlačítko, jako když uživatel klikne jinam.</summary>
        public static void Opustit(Control editor, Control dalsi)
        {
            editor.Controls[0].Focus();
            Application.DoEvents();
            dalsi.Focus();
            Application.DoEvents();
        }
    }
}
