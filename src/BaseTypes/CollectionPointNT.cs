/*
 * Extends a location with a deletion notice: handlers subscribe to its event, and calling the fire
 * method hands this instance to each of them.
 */
namespace ZenriTix.OBTATIX.FenteNor.BaseTypes

{
    public delegate void OnCollectionPointDeletedHandlerNT(CollectionPointNT cp);

    public class CollectionPointNT : LocationNT

    {

        public event OnCollectionPointDeletedHandlerNT OnCollectionPointDeletedEvent;



        public CollectionPointNT(int Latitude, int Longitude)

            : base(Latitude, Longitude)

        {

        }



        public void FireCollectionPointDeletedEvent()

        {

            // Without subscribers the event is null, and invoking it would throw.
            if (OnCollectionPointDeletedEvent != null)

            {

                OnCollectionPointDeletedEvent(this);

            }

        }

    }

}
