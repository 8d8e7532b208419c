using System;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.PictureViewer
{
    /// <summary>
    /// Filtro para ordenar y organizar todas las imagenes por su fecha de adicion y
    /// seleccionar las mas recientes
    /// </summary>
    public class LatelyAddedFilter : PictureViewerFilter
    {
        public LatelyAddedFilter()
            : base()
        {

            _outputItems = new ItemsCollection(this, new List<Item>());
        }

        /// <summary>
        /// Nombre del filtro
        /// </summary>
        public override string Name
        {
            get { return Properties.Resources.FilterLatelyAddedName; }
        }

        public override string ID
        {
            get { return "{0BD2EB33-AB82-4b26-AF68-72A179C79D5E}"; }
        }

        /// <summary>
        /// Aplica el filtro queriendo las imagenes adicionadas dentro de una ultima semana.
        /// Luego ordena las mas nuevas al principio al final.
        /// Luego deselecciona toda la libreria y actualiza el viewer.
        /// </summary>
        public override ItemsCollection Apply(ItemsCollection inList)
        {
            // When ShouldApply is false the previous output is returned unchanged.
            if (!ShouldApply())
                return _outputItems;

            // Scans the whole library and ignores inList, which is why callers pass null.
            _outputItems.Items.Clear();
            lock (_pictureLibrary.Pictures.Items)
            {
                foreach (Item pic in _pictureLibrary.Pictures)
                {
                    DateTime now = DateTime.Now;
                    // Every library item must be a Picture or the cast throws. Example: an item added
                    // 6.5 days ago is kept, one added exactly 7 days ago is dropped, and a future
                    // Added gives a negative span and is kept.
                    TimeSpan difference = new TimeSpan(now.Ticks - ((Picture)pic).Added.Ticks);

                    if (difference.TotalDays < 7)
                        _outputItems.Items.Add(pic);

                }
            }
            /// Ordenar la lista
            _outputItems.Items.Sort(new LastAddedComparer());

            /// Deseleccionar todos los files de la libreria
            DeselectAllInLibrary();

            /// Y mostrarlos
            SetViewer();


            return _outputItems;
        }

        protected override bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args)
        {
            if (_pictureLibrary.Ready)
            {
                switch (args.Reason)
                {
                    case ChangeReason.building:
                        // Re-runs only while this filter is the last one applied; true reports
                        // that the view changed.
                        if (_lastApplied == ID)
                        {
                            Apply(null);
                            return true;
                        }

                        return false;

                    case ChangeReason.itemsAdded:
                        return AddNewItems(args.ItemsIds);

                    case ChangeReason.itemsRemoved:
                        if (_lastApplied == ID)
                        {
                            Apply(null);
                            return true;
                        }

                        return false;
                }
            }
            return false;
        }

        private bool AddNewItems(List<Item> list)
        {
            foreach (Item item in list)
            {
                // Each item goes to the front with no date check, so list [a, b] ends as [b, a,
                // ...].
                _outputItems.Items.Insert(0, item);
            }
            // Items are added even when this filter is inactive; the viewer refreshes only when it
            // is active.
            if (_lastApplied == ID)
            {
                SetViewer();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selecciona en la libreria y en el viewer la imagen de acuerdo a la fecha
        /// </summary>
        public override bool PerformSelect(Item selected, SelectionType type)
        {
            //selectear en la libreria
            SelectPicture(selected, type);

            /// Selecciona en el viewer la imagen seleccionada segun la fecha
            UpdateSelectedInViewer(selected, new LastAddedComparer());

            return true;

        }
    }

    public class LastAddedComparer : IComparer<Item>
    {
        public int Compare(Item x, Item y)
        {
            // Negation puts the later Added first: if x was added after y, CompareTo is positive
            // and the result negative.
            return -((Picture)x).Added.CompareTo(((Picture)y).Added);
        }
    }




}
