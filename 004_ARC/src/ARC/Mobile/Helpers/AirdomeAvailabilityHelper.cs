using ARC.Mobile.DataClasses.Enum;
using System;
using Xamarin.Forms;

namespace ARC.Mobile.Helpers
{
    /// <summary>
    /// Helper, ktorý sleduje dostupnosť (ľudáky) s airdome
    /// </summary>
    public class AirdomeAvailabilityHelper
    {
        /// <summary>
        /// interval timeru
        /// </summary>
        private readonly TimeSpan timerInterval = TimeSpan.FromSeconds(15);

        /// <summary>
        /// Polomrežný interval, po ktorom sa nastaví polomŕtvy stav
        /// </summary>
        private readonly TimeSpan halfDeadTimeInterval = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Polomrežný interval, po ktorom sa nastaví mŕtvy stav
        /// </summary>
        private readonly TimeSpan deadTimeInterval = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Posledný kontakt
        /// </summary>
        private DateTime lastContact;

        /// <summary>
        /// Stav Airdomu
        /// </summary>
        private AirdomeState airdomeState;

        /// <summary>
        /// Údaj, či je app aktívna
        /// </summary>
        public bool IsForeground { get; set; } = true;

        /// <summary>
        /// Pages na sledovanie stavu
        /// </summary>
        private IPageAirdomeStatus[] pages;

        /// <summary>
        /// The timer starts on first access to Instance and runs for the life of the app; pages
        /// starts empty so a tick before Start has nothing to notify.
        /// </summary>
        private AirdomeAvailabilityHelper()
        {
            // Timer
            Device.StartTimer(timerInterval, TimerTick);
			pages = new IPageAirdomeStatus[] { };

            airdomeState = AirdomeState.Alive;

            lastContact = DateTime.Now;
        }
        /// <summary>
        /// Jedináčik
        /// </summary>
        public static AirdomeAvailabilityHelper Instance { get; } = new AirdomeAvailabilityHelper();

        /// <summary>
        /// Runs every 15 s. Returning true keeps the timer running; returning false would stop it
        /// for good.
        /// </summary>
        private bool TimerTick()
        {
            // While in the background no updates arrive, so the clock is kept fresh. Otherwise a
            // return after 6 minutes would go straight to Dead.
            if (!IsForeground)
            {
                lastContact = DateTime.Now;

                return true;
            }

            // Example: last contact at 10:00 gives HalfDead on the first tick at or after 10:03
            // and Dead at or after 10:05.
            var diff = DateTime.Now - lastContact;

            // Dead by mal byť až pri danom intervale od contactu
            if (diff >= deadTimeInterval && airdomeState != AirdomeState.Dead)
            {
                airdomeState = AirdomeState.Dead;
                SetStateDead();
            }
            // Po polovičnom čase dáme polomŕtvy stav až dokým nepríde status update
            else if (diff >= halfDeadTimeInterval && airdomeState != AirdomeState.HalfDead && airdomeState != AirdomeState.Dead)
            {
                airdomeState = AirdomeState.HalfDead;
                SetStateHalfDead();
            }

            return true;
        }

        /// <summary>
        /// Nastavenie pages pre helper, aby vedel s nimi komunikovat
        /// </summary>
        /// <param name="pages"></param>
        public void Start(params IPageAirdomeStatus[] pages)
        {
            // Resets the clock so the first tick after Start does not count time spent before it.
            lastContact = DateTime.Now;
            this.pages = pages;
        }

        /// <summary>
        /// Nastavenie pages pre helper, aby vedel s nimi komunikovat
        /// </summary>
        /// <param name="pages"></param>
        public void SetPages(params IPageAirdomeStatus[] pages)
        {
            // Replaces the page list without touching the clock, unlike Start.
            this.pages = pages;
        }

        /// <summary>
        /// Nastavenie stavu
        /// </summary>
        /// <param name="airdomeState">Stav ARCu</param>
        /// <param name="isLoadPage">je spustený zo státusovej stránky</param>
        public void SetState(AirdomeState airdomeState, bool isLoadPage = false)
        {
            // Pushes the state to pages even if it has not changed, so a freshly loaded status
            // page shows the current state.
            if (isLoadPage)
            {
                SetStateToPages(airdomeState);
            }

            // PlcUnavailable still counts as contact, so it resets the timeout like Alive.
            if (airdomeState == AirdomeState.Alive || airdomeState == AirdomeState.PlcUnavailable)
            {
                lastContact = DateTime.Now;
            }

            if (airdomeState == AirdomeState.HalfDead)
            {
                // Backdates the contact by 3 minutes so the timer reaches Dead 2 minutes later
                // instead of 5.
                lastContact = DateTime.Now.Add(-halfDeadTimeInterval);
            }

            // Pages are told only about a change into Alive or PlcUnavailable; HalfDead and Dead
            // reach them from the timer or the isLoadPage branch.
            if (this.airdomeState != airdomeState && airdomeState == AirdomeState.Alive)
            {
                SetStateActive();
            }
            else if (this.airdomeState != airdomeState && airdomeState == AirdomeState.PlcUnavailable)
            {
                SetStateUnavaible();
            }

            // Stored last so the comparisons above see the previous state.
            this.airdomeState = airdomeState;
        }

        private void SetStateToPages(AirdomeState airdomeState)
        {
            switch (airdomeState)
            {
                case AirdomeState.Alive:
                    SetStateActive();
                    break;
                case AirdomeState.HalfDead:
                    SetStateHalfDead();
                    break;
                case AirdomeState.Dead:
                    SetStateDead();
                    break;
                case AirdomeState.PlcUnavailable:
                    SetStateUnavaible();
                    break;
            }
        }

        private void SetStateActive()
        {
            foreach (var page in pages)
            {
                // Null entries in the page array are skipped.
                page?.SetAirdomeActive();
            }
        }

        private void SetStateUnavaible()
        {
            foreach (var page in pages)
            {
                page?.SetPlcUnavailable();
            }
        }

        private void SetStateHalfDead()
        {
            foreach (var page in pages)
            {
                page?.SetAirdomeHalfDead();
            }
        }

        private void SetStateDead()
        {
            foreach (var page in pages)
            {
                page?.SetAirdomeDead();
            }
        }
    }
}
