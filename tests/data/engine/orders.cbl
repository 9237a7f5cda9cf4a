      * Test program of the engine tests: linkage group with children,
      * OCCURS, REDEFINES, CALL, INVOKE, ENTRY and RETURNING items.
       IDENTIFICATION DIVISION.
       PROGRAM-ID. ORDERS.
       ENVIRONMENT DIVISION.
       CONFIGURATION SECTION.
       REPOSITORY.
           CLASS SYSSTRING AS "System.String".
       DATA DIVISION.
       WORKING-STORAGE SECTION.
       01  WS-RESULT            PIC S9(9) COMP-5.
       01  WS-NAME              OBJECT REFERENCE.
       01  WS-TEXT              OBJECT REFERENCE.
       COPY "ordcust".
       LINKAGE SECTION.
       01  LK-ORDER.
           05  LK-ORDER-NO      PIC 9(6).
           05  LK-LINES         OCCURS 3.
               10  LK-ITEM      PIC X(8).
               10  LK-QTY       PIC 9(4) COMP-X.
           05  LK-TOTAL         PIC S9(7)V99 COMP-3.
           05  LK-TOTAL-X REDEFINES LK-TOTAL PIC X(5).
       01  LK-COUNT             PIC 9(4) COMP.
       01  LK-STATUS            PIC X(2).
       PROCEDURE DIVISION USING LK-ORDER BY VALUE LK-COUNT
                          RETURNING LK-STATUS.
           CALL "PRICEIT" USING BY REFERENCE CUST-REC
                                BY VALUE LK-COUNT
                          RETURNING WS-RESULT
           INVOKE WS-NAME "Trim" RETURNING WS-TEXT
           INVOKE SYSSTRING "Concat" USING WS-NAME WS-TEXT
                          RETURNING WS-TEXT
           GOBACK.
       ENTRY "ORDLINE" USING LK-COUNT.
           GOBACK.
