using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz do wyboru przegrody z zestawienia Obnero.
    /// </summary>
    public class SelectCompartmentAction : UserAction
    {
        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="multiple">Dodawanie wielu przegród.</param>
        /// <param name="complex">Podział jednej z dwóch dostępnych przegród na dwie oraz dodanie do listy włącznie z tymi podzielonymi.</param>
        /// <param name="linkModel">Połączenie z modelem.</param>
        public SelectCompartmentAction(bool multiple, bool complex = false, bool linkModel = true)
        {
            // Complex is described as splitting one of two available compartments into two and
            // listing the split parts too. LinkModel defaults to true.
            Multiple = multiple;
            Complex = complex;
            LinkModel = linkModel;
        }

        /// <summary>
        /// Lista dodanych przegród.
        /// </summary>
        public List<ObneroCompartment> ObneroCompartments
        {
            // Null until the first non-null Add, so an empty selection shows up as null rather
            // than an empty list.
            get;
            private set;
        }

        /// <summary>
        /// Czy dodane zostały wielu przegrody.
        /// </summary>
        public bool Multiple
        {
            get;
        }

        /// <summary>
        /// Podział jednej z dwóch dostępnych przegród na dwie oraz dodanie do listy włącznie z tymi podzielonymi.
        /// </summary>
        public bool Complex
        {
            get;
        }

        /// <summary>
        /// Defaults to true in the constructor and is fixed for the life of the action.
        /// </summary>
        public bool LinkModel
        {
            get;
        }

        /// <summary>
        /// Metoda służąca do pobierania do listy ObneroCompartments.
        /// </summary>
        /// <param name="obneroCompartment">Przegroda z zestawienia Obnero.</param>
        public void Add(ObneroCompartment obneroCompartment)
        {
            // Null compartments are ignored. There is no deduplication, so the order of addition
            // and any repeats are kept.
            if (obneroCompartment == null)
            {
                return;
            }

            if (ObneroCompartments == null)
            {
                ObneroCompartments = new List<ObneroCompartment>();
            }

            ObneroCompartments.Add(obneroCompartment);
        }
    }
}
