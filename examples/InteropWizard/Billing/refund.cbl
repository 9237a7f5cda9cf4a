      * Calls CALCTAX with a record whose object handle sits elsewhere,
      * so the wizard asks for a discriminator.
       IDENTIFICATION DIVISION.
       PROGRAM-ID. REFUND.
       DATA DIVISION.
       WORKING-STORAGE SECTION.
       01  WS-TAX               PIC S9(7)V99 COMP-3.
       01  REFUND-REC.
           05  REFUND-KIND      PIC X(2).
           05  REFUND-REF       OBJECT REFERENCE.
           05  REFUND-ID        PIC 9(4) COMP-5.
       LINKAGE SECTION.
       01  LK-AMOUNT            PIC S9(7)V99 COMP-3.
       PROCEDURE DIVISION USING LK-AMOUNT.
           CALL "CALCTAX" USING REFUND-REC LK-AMOUNT
                          RETURNING WS-TAX
           GOBACK.
